/*
 * Shows a live, newest-first grid of individual trades for the companies in one selected
 * watchlist, inside a dockable screen. SetWatchList turns the watchlist into `_symbols` and
 * `_markets` and then notifies the time-and-sale service. The service reads `TimeAndSaleSymbols`
 * and `TimeAndSaleAppliedFilterDetails` and pushes trade batches into `PushTimeAndSaleUpdates`,
 * which inserts rows at the top of the grid. All settings live in `_currentProperties`: they are
 * read from stored defaults at construction, changed by the properties dialog and the filter
 * panel, and written back as defaults on closing. Cell colors are worked out at paint time from
 * column settings, row-key parity, trade state and the sign of the change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.Printing;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartDocking.Docking;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.ToolbarTools.Trades;
using System.Collections;
using TickerChartLive.Views.Controls.Watchlist;
using TickerChartLive.Services.ApplicationProperties;
using Common;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TimeAndSale;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Views.Controls.ContextMenu;
using Common.Market;
using Common.ServerLogger;
using TickerChartLive.Services.Grid;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Dialogs.MarketTrades;
using ObtaRia;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.MarketTrades
{
    /// <summary>
    /// Implements IWatchlistSubscriber so watchlist changes reach it, and ITimeAndSaleSubscriber so
    /// trade batches reach it. Both registrations are made in the constructor and removed in the
    /// Disposed handler.
    /// </summary>
    public class MarketTradesScreen : TCDockContent, IWatchlistSubscriber, IScreen, IContextMenuInfo, ITimeAndSaleSubscriber
    {
        #region Assets
        private System.ComponentModel.Container components;
        /// <summary>
        /// The settings object shared by almost every method. It starts as the stored defaults, is
        /// replaced as a whole only by SetProperties, and is otherwise changed in place.
        /// GetProperties returns this same instance.
        /// </summary>
        private clsMarketTradesProperties _currentProperties;
        private CustomAutoHideToolbar _toolbarContainer;
        private TradesFilterControl _pnlFilter;
        private CustomGridContainerControl _mainGridContainer;
        /// <summary>
        /// Maps the keys "UP" and "DOWN" to translated display text, not to images. That text is
        /// written into the hidden "state" column and compared again during cell formatting to pick
        /// price colors.
        /// </summary>
        private Hashtable _tradeStateImages;
        /// <summary>
        /// Running total of trade rows pushed since the grid was last cleared. Row keys are derived
        /// from it, and their parity drives the alternating row colors. It goes back to zero
        /// whenever the rows are cleared.
        /// </summary>
        private int rowCount;
        private Common.AsyncWorker.clsRequestInfo digitalAnalyzeRequestInfo;

        /// <summary>
        /// Symbols of the current watchlist. It filters incoming updates and is reported to the
        /// service. It stays null until the first SetWatchList, which is why TimeAndSaleSymbols
        /// checks for null.
        /// </summary>
        private HashSet<string> _symbols;
        /// <summary>
        /// Market abbreviations of the watchlist's companies. OnMarketOpenReset uses it to decide
        /// whether a market reset should clear this grid.
        /// </summary>
        private List<string> _markets = new List<string>();
        private TimeAndSaleFilterInfo _appliedFilters;
        #region Flat Toolbar Items
        private WatchlistsFlatAutoHideToolbarItemControl _flatToolbarWatchlist;
        private FlatAutoHideToolbarItem _itemFilter;
        #endregion
        /// <summary>
        /// One manager serves both printing and print preview. Each call sets the style before
        /// printing.
        /// </summary>
        private iGPrintManager _printManager;
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer-held components only on an explicit dispose, then lets the docking
            // base class clean up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeForm
        /// <summary>
        /// Sets form-level size, name and caption, and wires Disposed, Deactivate and FormClosing.
        /// Deactivate is routed to PnlFilter_Leave, so an open filter panel closes when the window
        /// loses activation.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MDIChildMarketTrades
            // 
            #region for PrintPreview
            this._printManager = new iGPrintManager();
            #endregion

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Disposed += new EventHandler(this.MDI_Child_MarketTrades_Disposed);
            #region for Filter Leave
            this.Deactivate += new EventHandler(this.PnlFilter_Leave);
            #endregion
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(519, 507);
            this.Name = "MDIChildMarketTrades";
            this.ShowInTaskbar = false;
            this.Text = "عمليات الشراء والبيع";
            #region events
            this.FormClosing += new FormClosingEventHandler(this.OnClosing);
            #endregion
            this.ResumeLayout(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The screen kind. It is reported to the docking framework and used by the authorization
        /// check to count how many screens of this kind are open.
        /// </summary>
        public override ScreenType Type
        {
            get
            {
                return ScreenType.MarketTrades;
            }
        }

        /// <summary>
        /// Size suggested for a newly opened screen of this kind.
        /// </summary>
        public override Size DefaultSize
        {
            get
            {
                return new Size(600, 500);
            }
        }
        /// <summary>
        /// The id of the watchlist being shown, as stored in the settings. It is updated by
        /// SetWatchList only after the watchlist has loaded successfully.
        /// </summary>
        public override string GetWatchlistID()
        {
            return _currentProperties.WatchlistID;
        }

        /// <summary>
        /// The screen's features are allowed only when both checks pass. The feature must be
        /// authorized, and the number of open screens of this type must not exceed the limit.
        /// Either failure returns false.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.MarketTrades))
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
        /// Builds the docking persistence key from the runtime type name and the window GUID,
        /// joined by '|'. For example:
        /// "TickerChartLive.Views.Screens.MarketTrades.MarketTradesScreen|" followed by the GUID.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType() + "|" + WindowGUID;
        }
        /// <summary>
        /// Builds a fallback title from a translated prefix, a backslash and the caption of the
        /// toolbar watchlist item. Before the toolbar item exists, it returns an empty string.
        /// </summary>
        private string GetWatchlistName()
        {
            if (_flatToolbarWatchlist != null)
            {
                return TcTextTranslation.ArabizingFormText("قائمات الرقابة", 1) + "\\" + _flatToolbarWatchlist.ItemText;
            }

            return "";
        }

        /// <summary>
        /// A custom title set by the user wins. Only when that text is null or empty does the title
        /// fall back to the watchlist name.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            WindowTitleInfo windowTitleInfo = new WindowTitleInfo();
            windowTitleInfo.Title = new WindowTitleTextItem(CustomTitle);
            if (string.IsNullOrEmpty(windowTitleInfo.Title.Text))
            {
                windowTitleInfo.Title = new WindowTitleTextItem(GetWatchlistName());
            }

            return windowTitleInfo;
        }

        /// <summary>
        /// The getter returns a refreshed snapshot of the live settings. The setter casts its
        /// argument, so a clsProperties of any other subtype throws an InvalidCastException.
        /// </summary>
        public clsProperties Properties
        {
            get
            {
                return GetProperties();
            }
            set
            {
                SetProperties((clsMarketTradesProperties)value);
            }
        }

        /// <summary>
        /// Copies live UI state into `_currentProperties` and returns that same object rather than
        /// a copy. The copied state covers the GUID, title, floating size, tab data, grid layout
        /// text, auto-link color, on-screen visible columns and column summary settings. Callers
        /// that keep the result see later changes to it.
        /// </summary>
        private clsMarketTradesProperties GetProperties()
        {
            _currentProperties.WindowGUID = WindowGUID;
            _currentProperties.Title = CustomTitle;
            if (IsFloat)
            {
                // When the screen floats, the size comes from its grandparent, the floating host,
                // rather than from this control. SetProperties writes it back through the same
                // path.
                _currentProperties.ScreenSize = base.Parent.Parent.Size;
            }
            GetTabProperties(_currentProperties);

            // The grid's serialized layout text is saved so column widths, order and sorting come
            // back when the settings are reapplied.
            _currentProperties.IGridLayout = CustomIGrid1.LayoutObject.Text;
            _currentProperties.AutoLink = AutoLink;

            _currentProperties.VisibleColumns = GetPropertiesVisibleColumns();
            _currentProperties.ShowColumnsSummary = _ColumnsSummaryContextMenuItem.Checked;
            _ColumnsSummaryContextMenuItem.Checked = _currentProperties.ShowColumnsSummary;
            _currentProperties.ColumnsSummaryProperties = _mainGridContainer.ColumnsSummary.Properties;
            return _currentProperties;
        }

        /// <summary>
        /// Walks the columns by display order (FromOrder) rather than collection index, so the
        /// array follows what the user sees. For example, if time, Name and price are shown in that
        /// order and the rest are hidden, the result is ["time","Name","price"].
        /// </summary>
        private string[] GetPropertiesVisibleColumns()
        {
            List<string> columns = new List<string>();
            for (int i = 0; i < this.CustomIGrid1.Cols.Count; i++)
            {
                iGCol col = this.CustomIGrid1.Cols.FromOrder(i);
                if (col.Visible)
                {
                    columns.Add(col.Key);
                }
            }

            return columns.ToArray();
        }

        /// <summary>
        /// Replaces the settings object and reapplies everything from it: title, floating size, tab
        /// data, auto-link, visible columns, filter panel values, the filter icon and the
        /// watchlist. Loading the watchlist clears the rows and resubscribes.
        /// </summary>
        private void SetProperties(clsMarketTradesProperties properties)
        {
            _currentProperties = properties;

            CustomTitle = _currentProperties.Title;
            if (IsFloat)
            {
                this.Parent.Parent.Size = _currentProperties.ScreenSize;
            }
            SetTabProperties(_currentProperties);

            AutoLink = _currentProperties.AutoLink;

            // Here `properties` is already `_currentProperties`, so LoadDefault's copies are
            // self-assignments. The real effect is reapplying the visible columns and the summary
            // settings.
            LoadDefault(_currentProperties);
            SetControlsProperties();
            // The filter toolbar icon and text color show whether filters are in effect, not
            // whether the panel is open. LoadFlatToolbarDefaults and Filter_Click apply the same
            // rule.
            if (_currentProperties.UseFilters)
            {
                _itemFilter.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Selected;
                _itemFilter.TextColor = ObtaRia.Main.CurrentTheme.AutoHideToolBar_Filter_ForeColor;
            }
            else
            {
                _itemFilter.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Unselected;
                _itemFilter.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            }

            SetWatchList(_currentProperties.WatchlistID);
            // The layout text is applied after UpdateVisibleColumns (inside LoadDefault) has set
            // the column order, so the saved layout is the last thing applied to the columns.
            CustomIGrid1.LayoutObject.Text = _currentProperties.IGridLayout;
            // The summary area is touched only when the saved settings ask for it to be shown.
            if (_currentProperties.ShowColumnsSummary)
            {
                _mainGridContainer.ChangeColumnsSummaryVisibility();
            }
        }

        /// <summary>
        /// Takes only the column-related fields (visible columns, column colors, price background
        /// flag and summary settings) from `properties` and applies them to the grid and the
        /// summary container. When called from the properties dialog, any other field edited in the
        /// dialog's clone is not carried over.
        /// </summary>
        private void LoadDefault(clsMarketTradesProperties properties)
        {
            _currentProperties.VisibleColumns = properties.VisibleColumns;
            _currentProperties.ColumnsSettings = properties.ColumnsSettings;
            _currentProperties.PriceBackgroundColor = properties.PriceBackgroundColor;
            // Must come after VisibleColumns is assigned, because UpdateVisibleColumns reads that
            // array from `_currentProperties`.
            UpdateVisibleColumns();

            _currentProperties.ShowColumnsSummary = properties.ShowColumnsSummary;
            _currentProperties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
            _mainGridContainer.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;
        }

        /// <summary>
        /// The grid lives inside the container. InitDesigner creates the container before anything
        /// reads this property, and every grid access in this class goes through here.
        /// </summary>
        private CustomGrid CustomIGrid1
        {
            get
            {
                return _mainGridContainer.MainGrid;
            }
        }
        #endregion
        #region events
        /// <summary>
        /// Clicking a summary cell's settings opens the properties dialog on the summary tab, with
        /// the clicked summary row and column preselected.
        /// </summary>
        private void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
        {
            OpenCompanyTradesPropertiesScreen(clsMarketTradesProperties.SETTINGS_COLUMNS_SUMMARY_TAB, rowIndex, colKey);
        }

        /// <summary>
        /// Keeps the context menu check mark in step with the container. It flips the mark rather
        /// than reading the real state, so it stays correct only while each visibility change
        /// raises this event exactly once.
        /// </summary>
        private void CustomGridContainerColumnsSummaryVisibilityChanged()
        {
            _ColumnsSummaryContextMenuItem.Checked = !_ColumnsSummaryContextMenuItem.Checked;
        }
        #endregion
        #region Constructor & Initialization
        /// <summary>
        /// The call order matters. Controls must exist before the settings are applied to them,
        /// grid columns must exist before visibility is set, and the watchlist is loaded last
        /// because it needs the toolbar item, the grid and the summary container.
        /// </summary>
        public MarketTradesScreen()
        {
            InitializeComponent();
            // Creates the toolbar, the filter panel and the grid container, which every later step
            // uses.
            this.InitDesigner();

            // Stored defaults are read before any step that reads `_currentProperties`. OnClosing
            // writes these same defaults, so a new screen starts from how the last one was left.
            this._currentProperties = (clsMarketTradesProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsMarketTradesProperties));

            #region events
            // Both subscriptions are undone in MDI_Child_MarketTrades_Disposed.
            WatchlistsService.Instance.RegisterSubscriber(this);
            TimeAndSaleTopicService.Instance.RegisterSubscriber(this);
            #endregion

            SetControlsDirection();

            SetControlsText();

            // Loads the filter panel rows from the defaults just read and hides the panel.
            SetControlsProperties();

            InitFlatToolbar();

            this.Toolbar = _toolbarContainer;

            // Creates the full, fixed set of column keys that formatting, trade pushing and
            // resizing address by name.
            InitGrid();

            // Hides every column and then shows only those listed in the saved settings, in their
            // saved order.
            UpdateVisibleColumns();

            // Attaches the context menu to the grid. This needs the grid and its selection mode to
            // be in place.
            BuildContextMenuSymbol();

            // Both the state text map and the direction images must exist before the first trade
            // batch arrives. PushTimeAndSaleUpdates indexes into each of them.
            InitTradeState();
            FillIGridImageList();

            // Last, because it calls SetWatchList, which clears the grid, updates the toolbar and
            // notifies the time-and-sale service.
            LoadFlatToolbarDefaults();
        }

        #region Designer
        /// <summary>
        /// Builds the child controls and their event wiring. Layout is suspended while the grid and
        /// toolbar are configured.
        /// </summary>
        private void InitDesigner()
        {
            #region _ToolbarContainer
            this._toolbarContainer = new CustomAutoHideToolbar();
            #endregion

            #region tradesFilterControl
            this._pnlFilter = new TradesFilterControl();
            // Leaving the panel closes it. Apply, cancel and close each route to their own
            // handlers below.
            this._pnlFilter.Leave += new EventHandler(this.PnlFilter_Leave);
            this._pnlFilter.ApplyFilterFired += BtnApplyFilter_Click;
            this._pnlFilter.CancelFilterFired += BtnCancelFilter_Click;
            this._pnlFilter.CloseFilterFired += BtnCloseFilter_Click;
            #endregion

            #region _iGrid
            this._mainGridContainer = new CustomGridContainerControl();

            ((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).BeginInit();
            this.SuspendLayout();
            this._toolbarContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this._toolbarContainer.Location = new System.Drawing.Point(0, 0);
            this._toolbarContainer.Name = "_toolbarContainer";
            this._toolbarContainer.Padding = new System.Windows.Forms.Padding(5);
            this._toolbarContainer.Size = new System.Drawing.Size(519, 30);
            this._toolbarContainer.TabIndex = 23;
            this._toolbarContainer.TabStop = true;
            #endregion

            this._pnlFilter.Location = new System.Drawing.Point(1, 31);
            this._pnlFilter.Name = "_pnlFilter";
            this._pnlFilter.Size = new System.Drawing.Size(516, 155);
            this._pnlFilter.TabIndex = 25;

            this.CustomIGrid1.BorderStyle = iGBorderStyle.Simple;
            this.CustomIGrid1.Dock = DockStyle.Fill;
            this.CustomIGrid1.Grid_Selection_ForeColor = System.Drawing.Color.Empty;
            this.CustomIGrid1.Header.Height = 25;
            this.CustomIGrid1.HotTracking = false;
            // Users may drag, copy, sort, move and resize columns. The result of these changes is
            // captured in the layout text saved by GetProperties.
            this.CustomIGrid1.LayoutObject.Flags = iGLayoutFlags.MouseDragDrop | iGLayoutFlags.UserCopy | iGLayoutFlags.UserSortInternal | iGLayoutFlags.UserMove | iGLayoutFlags.UserSizeMain;
            this.CustomIGrid1.Location = new System.Drawing.Point(0, 30);
            this.CustomIGrid1.Name = "_iGrid";
            this.CustomIGrid1.PageCapacity = 300;
            this.CustomIGrid1.SelCellsForeColor = System.Drawing.Color.Empty;
            this.CustomIGrid1.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
            // Multi-row selection is allowed. The context menu and GetSelectedSymbols switch
            // behavior when more than one row is selected.
            this.CustomIGrid1.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
            this.CustomIGrid1.ShowHorizontalGridlines = true;
            this.CustomIGrid1.ShowVerticalGridlines = true;
            this.CustomIGrid1.SingleClickEdit = true;
            this.CustomIGrid1.Size = new System.Drawing.Size(519, 477);
            this.CustomIGrid1.TabIndex = 22;

            // events
            this.CustomIGrid1.ColDividerDoubleClick += new iGColDividerDoubleClickEventHandler(this.CustomIGrid1_ColDividerDoubleClick);
            // A manual width change turns auto-fill off, so DoResize stops overriding widths the
            // user has set. Double-clicking a divider does the same.
            this.CustomIGrid1.ColWidthChanging += new iGColWidthEventHandler(this.CustomIGrid1_ColWidthChanging);
            // Every grid resize re-runs DoResize, which does nothing unless auto-fill is on.
            this.CustomIGrid1.Resize += new EventHandler(this.CustomIGrid1_Resize);
            // Colors are computed each time a cell is painted rather than stored in cells, so
            // changes to settings take effect on the next repaint.
            this.CustomIGrid1.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(this.IGrid1_CellDynamicFormatting);
            this.CustomIGrid1.KeyUp += new KeyEventHandler(this.IGrid1_KeyUp);
            this.CustomIGrid1.MouseDown += new MouseEventHandler(this.IGrid1_MouseDown);

            // 
            // _mainGridContainer
            // 

            this._mainGridContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            // Routes the summary's cell-settings click and visibility changes back to this screen.
            this._mainGridContainer.ColumnsSummary.SummaryCellSettingsOnClick += ColumnsSummaryCellSettings_Click;
            this._mainGridContainer.ColumnsSummaryVisibilityChanged += CustomGridContainerColumnsSummaryVisibilityChanged;

            // The add order drives docking. WinForms docks the last-added control first, so the
            // toolbar takes the top strip and the container fills the rest. The undocked filter
            // panel, added first, sits above the grid at a fixed position.
            this.Controls.Add(this._pnlFilter);
            this.Controls.Add(this._mainGridContainer);
            this.Controls.Add(this._toolbarContainer);

            ((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).EndInit();
            this.ResumeLayout(false);
            #endregion
        }
        #endregion

        #region Grid
        /// <summary>
        /// Starts each cell with the default grid colors. It then replaces them with the column's
        /// saved color pair or its theme category, picks the odd or even side by row-key parity,
        /// and finally overrides colors for price and change columns.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            iGCell _iGCell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

            // Column colors saved in the settings take priority over theme defaults.
            clsMarketWatchColumnColor colors = _currentProperties.ColumnsSettings.ColumnDefaults(_iGCell.ColKey);
            if (colors == null)
            {
                // Falls back to the color category the column catalog assigns to the column. A
                // category not listed here leaves `colors` null, and the defaults set above
                // remain.
                ColumnColor clr = AvailableColumnsService.Instance.GetColumnInfo(_iGCell.ColKey, true).ThemeColor;
                switch (clr)
                {
                    case ColumnColor.DefaultColor:
                        colors = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                                                               ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                                                               ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                                                               ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                        break;
                    case ColumnColor.UpColor:
                        colors = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1,
                                                               ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor,
                                                               ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2,
                                                               ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                        break;
                    case ColumnColor.DownColor:
                        colors = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1,
                                                               ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor,
                                                               ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2,
                                                               ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                        break;
                    case ColumnColor.PriceColor:
                        colors = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1,
                                                               ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor,
                                                               ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2,
                                                               ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                        break;
                }
            }

            if (colors == null)
            {
                return;
            }

            // Row keys are running numbers assigned in PushTimeAndSaleUpdates, so parity
            // alternates row by row. For example, key "14" gives a remainder of 0 and the even
            // colors; key "13" gives 1 and the odd colors.
            var remain = ConversionUtils.ToInt(_iGCell.RowKey) % 2;
            e.ForeColor = (remain != 0 ? colors.Odd_ForeColor : colors.Even_ForeColor);
            e.BackColor = (remain != 0 ? colors.Odd_BackColor : colors.Even_BackColor);

            // The price cell is colored by trade direction. The "price" key is this screen's own
            // name for the column built from the "last" column info.
            if (_iGCell.ColKey == "price")
            {
                // When PriceBackgroundColor is on, the trade state drives both the background and
                // the font. Otherwise it changes only the font and keeps the parity background.
                if (_currentProperties.PriceBackgroundColor)
                {
                    // The hidden state column holds the translated text from `_tradeStateImages`,
                    // so the comparison is against the "UP" entry's text. Any other value,
                    // including empty or null, takes the down colors.
                    if (Equals(ConversionUtils.ToString(_iGCell.Row.Cells["state"].Value), this._tradeStateImages["UP"]))
                    {
                        e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1;
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                    }
                    else
                    {
                        e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1;
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                    }
                }
                else
                {
                    if (Equals(ConversionUtils.ToString(_iGCell.Row.Cells["state"].Value), this._tradeStateImages["UP"]))
                    {
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                    }
                    else
                    {
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                    }
                }
            }

            // For change columns, the sign of the value chooses the font color. A value of zero
            // keeps the font color chosen earlier.
            if (_iGCell.ColKey == "Change" || _iGCell.ColKey == "ChangePercent")
            {
                // The cell shows formatted text, so it is parsed back to a number through the
                // helper that handles special values.
                double result = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(_iGCell.Row.Cells[_iGCell.ColKey].Value));
                if (result > 0)
                {
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                }
                else if (result < 0)
                {
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                }
            }
        }

        /// <summary>
        /// Choosing a width by double-clicking a divider counts as a manual size, so auto-fill is
        /// switched off.
        /// </summary>
        private void CustomIGrid1_ColDividerDoubleClick(object sender, iGColDividerDoubleClickEventArgs e)
        {
            _currentProperties.ColumnsAutoFill = false;
        }

        private void CustomIGrid1_ColWidthChanging(object sender, iGColWidthEventArgs e)
        {
            _currentProperties.ColumnsAutoFill = false;
        }

        protected void CustomIGrid1_Resize(object sender, EventArgs e)
        {
            DoResize();
        }

        /// <summary>
        /// Moving with the arrow keys changes the current row. The change is reported through the
        /// same base call used for left clicks.
        /// </summary>
        private void IGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                ChangedRow();
            }
        }

        /// <summary>
        /// Clicks outside any cell are ignored. Only the left button reports a row change, so
        /// right-clicking for the context menu does not report one.
        /// </summary>
        private void IGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if (CustomIGrid1.Cells.FromPoint(e.X, e.Y) == null)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                ChangedRow();
            }
        }
        #endregion

        #region Watchlist
        /// <summary>
        /// Fired by the toolbar watchlist picker. Loading the chosen list clears the current
        /// trades.
        /// </summary>
        private void HandleWatchlistSelected(string watchlistId)
        {
            SetWatchList(watchlistId);
        }

        /// <summary>
        /// Unregisters from both services, so neither keeps calling into a disposed screen.
        /// </summary>
        public void MDI_Child_MarketTrades_Disposed(object sender, EventArgs e)
        {
            WatchlistsService.Instance.RemoverSubscriber(this);
            TimeAndSaleTopicService.Instance.UnRegisterSubscriber(this);
        }

        /// <summary>
        /// Saves the current settings as the stored defaults for this screen type. The constructor
        /// reads those defaults back through ReadDefaultProperties.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            clsProperties properties = GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            _currentProperties.SetNeedSerializeDefaultProperties(true);
        }

        /// <summary>
        /// Reloads only when the added id is the one this screen shows. Reloading clears the grid
        /// and resubscribes.
        /// </summary>
        public void WatchlistAdded(string watchlistID)
        {
            if (_currentProperties.WatchlistID == watchlistID)
            {
                SetWatchList(_currentProperties.WatchlistID);
            }
        }

        /// <summary>
        /// If the deleted watchlist is the one on screen, the screen switches to the default
        /// watchlist. Other deletions are ignored.
        /// </summary>
        public void WatchlistDeleted(string watchlistID)
        {
            if (_currentProperties.WatchlistID != watchlistID)
            {
                return;
            }

            SetWatchList(WatchlistsService.Instance.GetDefaultWatchlistID());
        }

        /// <summary>
        /// Reloading picks up added or removed symbols. It also clears the rows already shown.
        /// </summary>
        public void WatchlistUpdated(string watchlistID)
        {
            if (_currentProperties.WatchlistID == watchlistID)
            {
                SetWatchList(_currentProperties.WatchlistID);
            }
        }

        /// <summary>
        /// Public entry point for other screens. It behaves the same as the private loader.
        /// </summary>
        public void SetWatchlist(string watchlistID)
        {
            SetWatchList(watchlistID);
        }
        #endregion
        #region ContextMenu
        #region Definitions
        /// <summary>
        /// Grid context menu. Its fixed items are added by the control's helpers, and the
        /// screen-specific items below are kept as fields so they can be hidden or checked later.
        /// </summary>
        private ContextMenuSymbolControl _ContextMenuSymbol;
        private FlatContextMenuSubItem _ColumnAutoFillContextMenuItem;
        /// <summary>
        /// The check mark mirrors summary visibility. It is toggled in
        /// CustomGridContainerColumnsSummaryVisibilityChanged and saved by GetProperties.
        /// </summary>
        private FlatContextMenuSubItem _ColumnsSummaryContextMenuItem;
        private FlatContextMenuSubItem _PropertiesContextMenuItem;
        private FlatMenuStripSeparator _ColumnsSummaryContext_propertiesSeperator;
        private FlatMenuStripSeparator _propertiesSeperator;

        #endregion
        #region Context Menu Symbol
        /// <summary>
        /// Items appear in the order they are added. The separators are kept in fields so the
        /// Opening handler can hide the properties group together with its item.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            this._ContextMenuSymbol = new ContextMenuSymbolControl(175, this);
            this._ContextMenuSymbol.Opening += this._ContextMenuSymbol_Opening;

            this.CustomIGrid1.ContextMenuStrip = this._ContextMenuSymbol;
            this._ContextMenuSymbol.AddItem_CompanyNameItem();
            this._ContextMenuSymbol.AddItem_OpenInScreenItem();
            this._ContextMenuSymbol.AddItem_AddCompanyToWatchlist(true, this);
            this._ContextMenuSymbol.AddItem_BrokerBuyAndSellItem();
            this._ContextMenuSymbol.AddItem_ExportTo(false, true);

            this._ColumnAutoFillContextMenuItem = this._ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("توزيع الأعمدة بالتساوي", 67), ObtaRia.Main.CurrentTheme.ColumnAutoFill, null, this.ContextMenuSymbol_ColumnsAutoFill_Click);
            this._ColumnsSummaryContext_propertiesSeperator = this._ContextMenuSymbol.AddSeparator();
            this._ColumnsSummaryContextMenuItem = this._ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("الإحصائيات", 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon, null, this.ContextMenuSymbol_ColumnsSummary_Click);

            this._propertiesSeperator = this._ContextMenuSymbol.AddSeparator();
            this._PropertiesContextMenuItem = this._ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("الخصائص", 12), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, this.ContextMenuSymbol_Properties_Click);
        }

        /// <summary>
        /// When several rows are selected, entries that act on a single company are hidden, along
        /// with the properties entry and its separator. The watchlist list is rebuilt on every
        /// opening so it reflects current watchlists.
        /// </summary>
        private void _ContextMenuSymbol_Opening(object sender, CancelEventArgs e)
        {
            bool isMultiSelected = GetGrid().IsGridInMultiSelectionMode();
            this._ContextMenuSymbol.ContextMenuSymbol_CompanyNameItem.Visible = !isMultiSelected;
            this._ContextMenuSymbol.ContextMenuSymbol_OpenScreen.Visible = !isMultiSelected;
            this._ContextMenuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible = !isMultiSelected;

            this._propertiesSeperator.Visible = !isMultiSelected;
            this._PropertiesContextMenuItem.Visible = !isMultiSelected;

            this._ContextMenuSymbol.LoadAvailableWatchlists();
        }
        #endregion
        #region Context Menu Symbol Events
        /// <summary>
        /// Turns auto-fill back on and applies it right away. Manual column sizing turns it off
        /// again.
        /// </summary>
        private void ContextMenuSymbol_ColumnsAutoFill_Click(object sender, EventArgs e)
        {
            this._currentProperties.ColumnsAutoFill = true;
            DoResize();
        }

        /// <summary>
        /// Only toggles the container. The check mark follows through the visibility-changed event.
        /// </summary>
        private void ContextMenuSymbol_ColumnsSummary_Click(object sender, EventArgs e)
        {
            this._mainGridContainer.ChangeColumnsSummaryVisibility();
        }

        private void ContextMenuSymbol_Properties_Click(object sender, EventArgs e)
        {
            OpenCompanyTradesPropertiesScreen();
        }

        /// <summary>
        /// Refreshes the visible columns first so the dialog shows the on-screen order. The dialog
        /// edits a clone, so cancelling leaves the settings untouched. The summary row and column
        /// are passed only when the summary tab is requested.
        /// </summary>
        private void OpenCompanyTradesPropertiesScreen(string currentTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
        {
            _currentProperties.VisibleColumns = GetPropertiesVisibleColumns();
            MarketTradesPropertiesDialog dlgProperties = new MarketTradesPropertiesDialog((clsMarketTradesProperties)clsPropertiesReadWrite.CloneProperties(_currentProperties));

            if (currentTab != null)
            {
                dlgProperties.CurrentTab = currentTab;
            }

            if (currentTab == clsMarketTradesProperties.SETTINGS_COLUMNS_SUMMARY_TAB)
            {
                dlgProperties.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
                dlgProperties.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
            }

            // On OK, only the column-related fields are applied, through LoadDefault. The widths
            // are then re-fitted if auto-fill is on.
            if (dlgProperties.ShowDialog(this) == DialogResult.OK)
            {
                clsMarketTradesProperties properties = dlgProperties.Properties;
                LoadDefault(properties);
                DoResize();
            }
        }
        #endregion
        #endregion
        #region IContextMenuInfo
        /// <summary>
        /// Reads the raw symbol from AuxValue because the cell's Value holds icon display data.
        /// Returns null for an empty grid. Otherwise it uses the current row, even when other rows
        /// are selected.
        /// </summary>
        public string GetCompanySymbol()
        {
            if (CustomIGrid1.Rows.Count < 1)
            {
                return null;
            }
            return ConversionUtils.ToString(CustomIGrid1.Rows[this.CustomIGrid1.CurRowIndex].Cells["Symbol"].AuxValue);
        }

        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLink;
        }

        /// <summary>
        /// Returns the formatted price text of the current row, or null when there are no rows.
        /// </summary>
        public string GetCompanyPrice()
        {
            if (CustomIGrid1.Rows.Count < 1)
            {
                return null;
            }
            return ConversionUtils.ToString(CustomIGrid1.Rows[this.CustomIGrid1.CurRowIndex].Cells["price"].Value);
        }

        public string GetWatchListID()
        {
            return _currentProperties.WatchlistID;
        }

        public CustomGrid GetGrid()
        {
            return CustomIGrid1;
        }

        public void SelectWatchlist(string watchlistID)
        {
            this.SetWatchList(watchlistID);
        }
        #endregion
        /// <summary>
        /// Uses the first selected row rather than the current row. It returns null when the grid
        /// is empty or nothing is selected. The "new" modifier hides the base member of the same
        /// name.
        /// </summary>
        public new string GetActiveSymbol()
        {
            if (CustomIGrid1.Rows.Count < 1)
            {
                return null;
            }

            if (CustomIGrid1.SelectedRows.Count < 1)
            {
                return null;
            }

            return ConversionUtils.ToString(CustomIGrid1.SelectedRows[0].Cells["Symbol"].AuxValue);
        }

        /// <summary>
        /// With a single selection, the result is the current row's symbol, which may be null when
        /// the grid is empty. With a multiple selection, symbols are gathered from both selected
        /// cells and selected rows, skipping hidden rows and empty symbols. The list is not
        /// de-duplicated, so a row with three selected cells contributes three entries.
        /// </summary>
        public List<string> GetSelectedSymbols()
        {
            List<string> selectedSymbols = new List<string>();

            if (CustomIGrid1 == null)
            {
                return selectedSymbols;
            }

            if (!GetGrid().IsGridInMultiSelectionMode())
            {
                selectedSymbols.Add(GetCompanySymbol());
                return selectedSymbols;
            }

            if (CustomIGrid1.SelectedCells != null)
            {
                foreach (iGCell selectedCell in CustomIGrid1.SelectedCells)
                {
                    if (selectedCell.Row.Visible)
                    {
                        string selectedSymbol = ConversionUtils.ToString(selectedCell.Row.Cells["Symbol"].AuxValue);
                        if (!string.IsNullOrEmpty(selectedSymbol))
                        {
                            selectedSymbols.Add(selectedSymbol);
                        }
                    }
                }
            }

            if (CustomIGrid1.SelectedRows != null)
            {
                foreach (iGRow row in CustomIGrid1.SelectedRows)
                {
                    if (row.Visible)
                    {
                        string selectedSymbol = ConversionUtils.ToString(row.Cells["Symbol"].AuxValue);
                        if (!string.IsNullOrEmpty(selectedSymbol))
                        {
                            selectedSymbols.Add(selectedSymbol);
                        }
                    }
                }
            }

            return selectedSymbols;
        }
        /// <summary>
        /// The keys match the upper-cased TradeState values used in PushTimeAndSaleUpdates. A state
        /// other than "up" or "down" finds no entry and leaves the state cell null.
        /// </summary>
        private void InitTradeState()
        {
            this._tradeStateImages = new Hashtable();
            this._tradeStateImages.Add("UP", TcTextTranslation.ArabizingFormText("صفقة مرتفعة", 9));
            this._tradeStateImages.Add("DOWN", TcTextTranslation.ArabizingFormText("صفقة منخفضة", 10));
        }

        /// <summary>
        /// The order in which images are added sets their indices: 0 down, 1 equal-up, 2
        /// equal-down, 3 up. The direction switch in PushTimeAndSaleUpdates relies on these
        /// indices. The 12x12 size is set before any image is added.
        /// </summary>
        private void FillIGridImageList()
        {
            this.CustomIGrid1.ImageList = new ImageList();
            this.CustomIGrid1.ImageList.Images.Clear();
            this.CustomIGrid1.ImageList.ImageSize = new Size(12, 12);
            this.CustomIGrid1.ImageList.Images.Add(ObtaRia.Main.CurrentTheme.Grid_DirectionArrowImage_Down);
            this.CustomIGrid1.ImageList.Images.Add(ObtaRia.Main.CurrentTheme.Grid_DirectionArrowImage_EqualUp);
            this.CustomIGrid1.ImageList.Images.Add(ObtaRia.Main.CurrentTheme.Grid_DirectionArrowImage_EqualDown);
            this.CustomIGrid1.ImageList.Images.Add(ObtaRia.Main.CurrentTheme.Grid_DirectionArrowImage_Up);
        }

        /// <summary>
        /// Right-to-left layout is switched on only in Arabic mode. Otherwise the default direction
        /// is kept.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            this.Text = TcTextTranslation.ArabizingFormText("عمليات الشراء والبيع", 1);
        }

        /// <summary>
        /// Hides the filter panel, places it just under the 30-pixel toolbar, and stretches it with
        /// the window's width. It also loads each of the four filter rows with its saved condition
        /// and its from and to values.
        /// </summary>
        protected void SetControlsProperties()
        {
            this._pnlFilter.Visible = false;

            _pnlFilter.Location = new Point(1, 30);
            _pnlFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            this._pnlFilter.ucTradeFilterItemPrice.SetProperties(this._currentProperties.PriceCondition, this._currentProperties.PriceValue, this._currentProperties.ToPriceValue);
            this._pnlFilter.ucTradeFilterItemVolume.SetProperties(this._currentProperties.VolumeCondition, this._currentProperties.VolumeValue, this._currentProperties.ToVolumeValue);
            this._pnlFilter.ucTradeFilterItemPower.SetProperties(this._currentProperties.ValueCondition, this._currentProperties.ValueValue, this._currentProperties.ToValueValue);
            this._pnlFilter.ucTradeFilterItemImportance.SetProperties(this._currentProperties.SplitCondition, this._currentProperties.SplitValue, this._currentProperties.ToSplitValue);
        }

        #region Grid
        /// <summary>
        /// Columns are created once with fixed keys. The "price" column takes its caption and width
        /// from the "last" column info. The columns hidden here may be shown later by
        /// UpdateVisibleColumns, depending on the saved settings.
        /// </summary>
        private void InitGrid()
        {
            this.CustomIGrid1.RowHeader.Visible = false;
            AvailableColumnInfo _iGColInfo = AvailableColumnsService.Instance.GetColumnInfo("Name", true);
            iGCol nameCol = this.CustomIGrid1.AddColumnWithIcons("Name", _iGColInfo.Caption, _iGColInfo.Width, _iGColInfo.NeedNumbersFont, new List<ColumIconDetails>() { new ColumIconDetails(GridIconType.MARKET_ICON, 2) }, false, false);
            nameCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            nameCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;

            _iGColInfo = AvailableColumnsService.Instance.GetColumnInfo("time", true);
            this.CustomIGrid1.AddDefaultColumn("time", _iGColInfo.Caption, _iGColInfo.Width, _iGColInfo.NeedNumbersFont, false, false);

            _iGColInfo = AvailableColumnsService.Instance.GetColumnInfo("LastVolume", true);
            this.CustomIGrid1.AddDefaultColumn("LastVolume", _iGColInfo.Caption, _iGColInfo.Width, _iGColInfo.NeedNumbersFont, false, false);

            _iGColInfo = AvailableColumnsService.Instance.GetColumnInfo("last", true);
            this.CustomIGrid1.AddDefaultColumn("price", _iGColInfo.Caption, _iGColInfo.Width, _iGColInfo.NeedNumbersFont, false, false);

            _iGColInfo = AvailableColumnsService.Instance.GetColumnInfo("Sect", true);
            this.CustomIGrid1.AddDefaultColumn("Sect", _iGColInfo.Caption, _iGColInfo.Width, _iGColInfo.NeedNumbersFont, false, false);

            _iGColInfo = AvailableColumnsService.Instance.GetColumnInfo("UpDownSymbol", true);
            var upDownSymbol = this.CustomIGrid1.AddDefaultColumn("UpDownSymbol", _iGColInfo.Caption, _iGColInfo.Width, _iGColInfo.NeedNumbersFont, false, false);
            // The direction column draws only its image. The numeric Value set per row is kept for
            // sorting and copying.
            upDownSymbol.CellStyle.Flags = iGCellFlags.DisplayImage;
            upDownSymbol.CellStyle.ImageAlign = iGContentAlignment.MiddleCenter;

            _iGColInfo = AvailableColumnsService.Instance.GetColumnInfo("Symbol", true);
            // Hidden by default, but its AuxValue holds the raw symbol that the context menu and
            // selection helpers read.
            this.CustomIGrid1.AddColumnWithIcons("Symbol", _iGColInfo.Caption, _iGColInfo.Width, _iGColInfo.NeedNumbersFont, new List<ColumIconDetails>() { new ColumIconDetails(GridIconType.MARKET_ICON, 1) }, true, false).Visible = false;

            _iGColInfo = AvailableColumnsService.Instance.GetColumnInfo("LastValue", true);
            this.CustomIGrid1.AddDefaultColumn("LastValue", _iGColInfo.Caption, _iGColInfo.Width, _iGColInfo.NeedNumbersFont, false, false).Visible = false;

            _iGColInfo = AvailableColumnsService.Instance.GetColumnInfo("state", true);
            // The state column is hidden but still needed, because price coloring compares against
            // its text.
            this.CustomIGrid1.AddDefaultColumn("state", _iGColInfo.Caption, _iGColInfo.Width, _iGColInfo.NeedNumbersFont, false, false).Visible = false;

            _iGColInfo = AvailableColumnsService.Instance.GetColumnInfo("Change", true);
            this.CustomIGrid1.AddDefaultColumn("Change", _iGColInfo.Caption, _iGColInfo.Width, _iGColInfo.NeedNumbersFont, false, false).Visible = false;

            _iGColInfo = AvailableColumnsService.Instance.GetColumnInfo("ChangePercent", true);
            this.CustomIGrid1.AddDefaultColumn("ChangePercent", _iGColInfo.Caption, _iGColInfo.Width, _iGColInfo.NeedNumbersFont, false, false).Visible = false;

            // Gridline and selection colors come from the application-wide grid settings at
            // creation time.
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
        /// Spreads the width evenly when auto-fill is on. Sect and UpDownSymbol are fixed at 50,
        /// and the rest share what remains. For example, a 600 grid with a 17 scrollbar leaves 583;
        /// with six visible columns including both fixed ones, 483 is left for 4 columns. Each then
        /// gets floor(483/4)=120, and Name gets 120+483-480=123.
        /// </summary>
        private void DoResize()
        {
            if (this._currentProperties == null)
            {
                return;
            }

            if (!this._currentProperties.ColumnsAutoFill)
            {
                return;
            }

            // Returns early when the grid has no columns, since the code below addresses columns
            // by key.
            if (this.CustomIGrid1.Cols.Count < 1)
            {
                return;
            }

            int availableWidth = this.CustomIGrid1.Width;
            if (this.CustomIGrid1.VScrollBar.Visible)
            {
                availableWidth -= this.CustomIGrid1.VScrollBar.Width;
            }

            int visibleColumns = 0;
            foreach (iGCol col in this.CustomIGrid1.Cols)
            {
                if (col.Visible)
                {
                    visibleColumns++;
                }
            }

            // A visible Sect column takes its fixed 50 and leaves the shared pool.
            if (this.CustomIGrid1.Cols["Sect"].Visible)
            {
                this.CustomIGrid1.Cols["Sect"].Width = 50;
                availableWidth -= this.CustomIGrid1.Cols["Sect"].Width;
                visibleColumns--;
            }

            if ((this.CustomIGrid1.Cols.KeyExists("UpDownSymbol")) && this.CustomIGrid1.Cols["UpDownSymbol"].Visible)
            {
                this.CustomIGrid1.Cols["UpDownSymbol"].Width = 50;
                availableWidth -= this.CustomIGrid1.Cols["UpDownSymbol"].Width;
                visibleColumns--;
            }

            // Returns early when only fixed-width columns are visible, which avoids dividing by
            // zero.
            if (visibleColumns < 1)
            {
                return;
            }

            // Floor division goes through decimal, so the remainder is left over rather than
            // rounded into every column.
            int columnWidth = (int)Math.Floor(Convert.ToDecimal(availableWidth) / Convert.ToDecimal(visibleColumns));
            // The leftover pixels go to a single column. With 483 across 4 columns, 3 are left, so
            // this value is 123.
            int lastColumnWidth = columnWidth + availableWidth - columnWidth * visibleColumns;
            // Below 70 pixels, every shared column, including the remainder column, is set to 70.
            // The total width may then exceed the grid width.
            if (columnWidth < 70)
            {
                columnWidth = 70;
                lastColumnWidth = 70;
            }

            foreach (iGCol col in this.CustomIGrid1.Cols)
            {
                if (col.Key == "Sect" || col.Key == "UpDownSymbol" || !col.Visible)
                {
                    continue;
                }
                col.Width = columnWidth;
            }
            // Name absorbs the remainder, whatever its position and even when it is hidden. It is
            // then raised to at least 90. For example, a computed 70 becomes 90.
            this.CustomIGrid1.Cols["Name"].Width = lastColumnWidth;
            if (this.CustomIGrid1.Cols["Name"].Width < 90)
            {
                this.CustomIGrid1.Cols["Name"].Width = 90;
            }
        }
        #endregion
        #region TimeAndSale
        /// <summary>
        /// Returns a copy, so the service cannot change the screen's set. Before the first
        /// watchlist load, it returns an empty set.
        /// </summary>
        public HashSet<string> TimeAndSaleSymbols()
        {
            if (_symbols == null)
            {
                return new HashSet<string>();
            }
            return (new HashSet<string>(_symbols));
        }

        /// <summary>
        /// Returns null when filters are off, meaning no filtering. Otherwise it packs the four
        /// condition, from and to triples in a fixed order: price, volume, value, split.
        /// </summary>
        public TimeAndSaleFilterInfo TimeAndSaleAppliedFilterDetails()
        {
            if (!_currentProperties.UseFilters)
            {
                return null;
            }

            return new TimeAndSaleFilterInfo(
            _currentProperties.PriceCondition,
            _currentProperties.PriceValue,
            _currentProperties.ToPriceValue,

            _currentProperties.VolumeCondition,
            _currentProperties.VolumeValue,
            _currentProperties.ToVolumeValue,

            _currentProperties.ValueCondition,
            _currentProperties.ValueValue,
            _currentProperties.ToValueValue,

            _currentProperties.SplitCondition,
            _currentProperties.SplitValue,
            _currentProperties.ToSplitValue);
        }

        /// <summary>
        /// Ignores batches once the window is disposed or before its handle exists. It keeps only
        /// updates for symbols in the current watchlist, inserts that many blank rows at the top,
        /// and fills them in reverse, so the batch's last update lands in row 0.
        /// </summary>
        public void PushTimeAndSaleUpdates(List<TimeAndSaleStreamerMessageInfo> updates)
        {
            if (this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }

            // The filter matches the topic without its mode suffix against `_symbols`.
            var filteredUpdates = updates.Where((curUpdate) => { return _symbols.Contains(curUpdate.Topic.TopicWithoutMode); }).ToList();
            // All rows are inserted in one call before filling, so the indices 0..N-1 below
            // address exactly the new rows.
            this.CustomIGrid1.Rows.InsertRange(0, filteredUpdates.Count);
            for (int i = filteredUpdates.Count - 1; i >= 0; i--)
            {
                TimeAndSaleStreamerMessageInfo dailyTrades = filteredUpdates[i];
                // For three updates, i=2 fills row 0 and i=0 fills row 2, reversing the batch
                // order on screen.
                int idx = filteredUpdates.Count - i - 1;
                iGRow row = this.CustomIGrid1.Rows[idx];
                // Keys continue from the running total and decrease down the grid. With rowCount 7
                // and 3 updates, the keys are 11, 10, 9. The next batch of 3 (rowCount 10) gives
                // 14, 13, 12, keeping parity consistent across batches.
                row.Key = ConversionUtils.ToString(rowCount + filteredUpdates.Count - idx + 1);

                // Value holds icon display data for painting. AuxValue keeps the raw symbol for
                // lookups.
                row.Cells["Symbol"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(dailyTrades.Company, dailyTrades.Company.SymbolWithoutAbrv, GridIconType.MARKET_ICON);
                row.Cells["Symbol"].AuxValue = dailyTrades.Company.Symbol;

                row.Cells["Name"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(dailyTrades.Company, dailyTrades.Company.Name, GridIconType.MARKET_ICON);
                row.Cells["time"].Value = dailyTrades.Time.FormattedValue;

                string dailyTradeLastFormatted = dailyTrades.Last.FormattedValue;
                row.Cells["price"].Value = dailyTradeLastFormatted;
                row.Cells["Change"].Value = dailyTrades.Change.FormattedValue;
                row.Cells["ChangePercent"].Value = dailyTrades.ChangePercent.FormattedValue;

                // Volume is filled only when the source value is present. Otherwise the cell stays
                // blank.
                if (!string.IsNullOrEmpty(dailyTrades.LastVolume.OriginalValue))
                {
                    row.Cells["LastVolume"].Value = dailyTrades.LastVolume.FormattedValue;
                }
                row.Cells["LastValue"].Value = dailyTrades.LastValue.FormattedValue;
                row.Cells["Sect"].Value = dailyTrades.Split.OriginalValue;
                // Stores the translated state text used by price coloring. The lookup is
                // case-insensitive only because the source is upper-cased here.
                row.Cells["state"].Value = this._tradeStateImages[dailyTrades.TradeState.OriginalValue.ToUpper()];
                // The raw direction is stored first and remains when the direction is none of the
                // three cases below. In that case no image index is set.
                row.Cells["UpDownSymbol"].Value = dailyTrades.Direction.OriginalValue;
                switch (dailyTrades.Direction.OriginalValue)
                {
                    case "down":
                        row.Cells["UpDownSymbol"].Value = -1;
                        row.Cells["UpDownSymbol"].ImageIndex = 0;
                        break;
                    // An unchanged price still shows which way the trade leaned: a "down" trade
                    // state takes the equal-down image (2), and any other state takes equal-up
                    // (1).
                    case "equal":
                        row.Cells["UpDownSymbol"].Value = 0;
                        row.Cells["UpDownSymbol"].ImageIndex = (dailyTrades.TradeState.OriginalValue.Equals("down") ? 2 : 1);
                        break;
                    case "up":
                        row.Cells["UpDownSymbol"].Value = 1;
                        row.Cells["UpDownSymbol"].ImageIndex = 3;
                        break;
                }

                // When the user has scrolled down, the scroll position moves by the inserted row's
                // height so the view stays on the same rows. At the top, new rows stay in view.
                if (this.CustomIGrid1.VScrollBar.Value > 0)
                {
                    this.CustomIGrid1.VScrollBar.Value += row.Height;
                }
            }

            // The count goes up by the rows actually added after filtering, so keys in the next
            // batch continue from here.
            rowCount += filteredUpdates.Count;
            // Once the grid holds more than 20000 rows, the count is set back to 10000. rowCount
            // is not reduced, so later keys keep counting up from the running total.
            if (this.CustomIGrid1.Rows.Count > 20000)
            {
                this.CustomIGrid1.Rows.Count = 10000;
            }
        }
        #endregion
        /// <summary>
        /// Hides every column and then shows the saved keys in their saved order. Empty or unknown
        /// keys are skipped, but the index still advances, so ["Name","","price"] gives Name order
        /// 0 and price order 2.
        /// </summary>
        private void UpdateVisibleColumns()
        {
            foreach (iGCol col in this.CustomIGrid1.Cols)
            {
                col.Visible = false;
                col.AllowMoving = true;
            }

            for (int i = 0; i <= _currentProperties.VisibleColumns.Length - 1; i++)
            {
                string colID = _currentProperties.VisibleColumns[i];

                if (string.IsNullOrEmpty(colID) || !this.CustomIGrid1.Cols.KeyExists(colID))
                {
                    continue;
                }

                this.CustomIGrid1.Cols[colID].Visible = true;
                this.CustomIGrid1.Cols[colID].Move(i);
                this.CustomIGrid1.Cols[colID].Order = i;
            }
        }
        #region WatchList
        /// <summary>
        /// Clears the rows and counters and rebuilds the symbol and market lists. The watchlist is
        /// filtered to drop index entries, unsupported companies and one excluded market. It then
        /// updates the toolbar and notifies the service. The new id is stored only if all of this
        /// succeeds. The finally block always refreshes the title and summary settings, even when
        /// loading throws, and the exception still propagates.
        /// </summary>
        private void SetWatchList(string watchlistID)
        {
            try
            {
                CustomIGrid1.Rows.Clear();
                rowCount = 0;
                _symbols = new HashSet<string>();
                _markets = new List<string>();

                List<CompanyRowInfo> watchlist = WatchlistsService.Instance.GetWatchlist(watchlistID).IgnoreIndexes().IgnoreUSAUnSupportedCompanies()
                  .IgnoreMarkets("IDX");

                // Empty symbols are skipped when the set is filled below, so they never reach the
                // service.
                string[] symbols = watchlist.ToSymbols().ToArray();
                _markets = watchlist.ToMarketAbbreviations();

                _flatToolbarWatchlist.UpdateWatchlistText(watchlistID);
                _flatToolbarWatchlist.Tag = watchlistID;
                foreach (string current in symbols)
                {
                    if (!string.IsNullOrEmpty(current))
                    {
                        this._symbols.Add(current);
                    }
                }

                // Runs after `_symbols` is complete, so the service sees the full set and the
                // current filters when it reads them back.
                TimeAndSaleTopicService.Instance.SubscribedTopicsUpdated(this);
                _currentProperties.WatchlistID = watchlistID;
            }
            finally
            {
                base.UpdateWindowTitle();
                _mainGridContainer.ColumnsSummary.Properties = _currentProperties.ColumnsSummaryProperties;
            }
        }
        #endregion
        #region [FlatToolbar]
        /// <summary>
        /// Trades for all watchlist symbols are shown at once, so an auto-link symbol change has no
        /// effect here.
        /// </summary>
        public void UpdateAutoLinkScreen(string symbol)
        {
            ;
        }

        /// <summary>
        /// Adds the watchlist picker, a separator and the filter toggle in that order. In Arabic
        /// mode, the container and the filter item use right-to-left layout.
        /// </summary>
        private void InitFlatToolbar()
        {
            if (GlobalFlags.IsArabic)
            {
                _toolbarContainer.RightToLeft = RightToLeft.Yes;
            }

            _flatToolbarWatchlist = new WatchlistsFlatAutoHideToolbarItemControl(this);
            _flatToolbarWatchlist.WatchlistSelected += HandleWatchlistSelected;
            _toolbarContainer.Controls.Add(_flatToolbarWatchlist);
            FlatAutoHideToolbarSeprator _toolbarCenterSeparator = new FlatAutoHideToolbarSeprator();
            _toolbarContainer.Controls.Add(_toolbarCenterSeparator);
            _itemFilter = new FlatAutoHideToolbarItem();
            _itemFilter.ItemText = TcTextTranslation.ArabizingFormText("تصفية", 8);
            _itemFilter.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _itemFilter.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _itemFilter.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Unselected;
            _itemFilter.Click += Filter_Click;
            if (Common.GlobalFlags.IsArabic)
            {
                _itemFilter.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
            _toolbarContainer.Controls.Add(_itemFilter);
        }

        /// <summary>
        /// Loads a watchlist only when the picker offers any. The saved id is used if it still
        /// exists; otherwise the service's default is used. The filter icon then reflects whether
        /// filters are on.
        /// </summary>
        private void LoadFlatToolbarDefaults()
        {
            if (_flatToolbarWatchlist.MenuItems.Count > 0)
            {
                string watchlistID = _currentProperties.WatchlistID;
                if (!_flatToolbarWatchlist.IsSelectedWatchlistAlreadyExist(watchlistID))
                {
                    watchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();
                }

                SetWatchList(watchlistID);
            }

            if (_currentProperties.UseFilters)
            {
                _itemFilter.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Selected;
                _itemFilter.TextColor = ObtaRia.Main.CurrentTheme.AutoHideToolBar_Filter_ForeColor;
            }
            else
            {
                _itemFilter.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Unselected;
                _itemFilter.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            }
        }

        /// <summary>
        /// Filter_Click toggles the panel, so the check that the panel is open keeps a focus loss
        /// from reopening a closed panel.
        /// </summary>
        public void PnlFilter_Leave(object sender, EventArgs e)
        {
            if (_itemFilter.Checked)
            {
                Filter_Click(null, null);
            }
        }
        /// <summary>
        /// Copies the four condition, from and to triples from the panel and turns filters on. It
        /// then closes the panel and reloads the watchlist, which clears the grid and has the
        /// service read the new filter details.
        /// </summary>
        private void BtnApplyFilter_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.FilterTradesInMarketTrares, "", "");
            _currentProperties.UseFilters = true;

            _currentProperties.PriceValue = ConversionUtils.ToDouble(_pnlFilter.ucTradeFilterItemPrice.Value);
            _currentProperties.PriceCondition = _pnlFilter.ucTradeFilterItemPrice.Condition;
            _currentProperties.ToPriceValue = ConversionUtils.ToDouble(_pnlFilter.ucTradeFilterItemPrice.ToValue);

            _currentProperties.VolumeValue = ConversionUtils.ToDouble(_pnlFilter.ucTradeFilterItemVolume.Value);
            _currentProperties.VolumeCondition = _pnlFilter.ucTradeFilterItemVolume.Condition;
            _currentProperties.ToVolumeValue = ConversionUtils.ToDouble(_pnlFilter.ucTradeFilterItemVolume.ToValue);

            _currentProperties.ValueValue = ConversionUtils.ToDouble(_pnlFilter.ucTradeFilterItemPower.Value);
            _currentProperties.ValueCondition = _pnlFilter.ucTradeFilterItemPower.Condition;
            _currentProperties.ToValueValue = ConversionUtils.ToDouble(_pnlFilter.ucTradeFilterItemPower.ToValue);

            _currentProperties.SplitValue = ConversionUtils.ToDouble(_pnlFilter.ucTradeFilterItemImportance.Value);
            _currentProperties.SplitCondition = _pnlFilter.ucTradeFilterItemImportance.Condition;
            _currentProperties.ToSplitValue = ConversionUtils.ToDouble(_pnlFilter.ucTradeFilterItemImportance.ToValue);

            Filter_Click(null, null);
            SetWatchList(_currentProperties.WatchlistID);
        }

        /// <summary>
        /// Turns filters off and zeroes every from and to value, but keeps the chosen conditions.
        /// The reload clears the rows and resubscribes without filters.
        /// </summary>
        private void BtnCancelFilter_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.FilterTradesInMarketTraresCancel, "", "");
            _currentProperties.UseFilters = false;

            _currentProperties.PriceValue = 0;
            _currentProperties.VolumeValue = 0;
            _currentProperties.ValueValue = 0;
            _currentProperties.SplitValue = 0;

            _currentProperties.ToValueValue = 0;
            _currentProperties.ToSplitValue = 0;
            _currentProperties.ToPriceValue = 0;
            _currentProperties.ToVolumeValue = 0;

            Filter_Click(null, null);
            SetWatchList(_currentProperties.WatchlistID);
        }

        /// <summary>
        /// Closes the panel without changing any filter settings.
        /// </summary>
        private void BtnCloseFilter_Click(object sender, EventArgs e)
        {
            Filter_Click(null, null);
        }

        /// <summary>
        /// Toggles the checked state and the panel's visibility together. The icon follows
        /// UseFilters, so it stays in the active style while the panel is closed.
        /// </summary>
        protected void Filter_Click(object sender, EventArgs e)
        {
            _itemFilter.Checked = !_itemFilter.Checked;
            if (_itemFilter.Checked)
            {
                this._pnlFilter.Show();
                this._pnlFilter.Focus();
            }
            else
            {
                this._pnlFilter.Hide();
            }

            if (_currentProperties.UseFilters)
            {
                _itemFilter.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Selected;
                _itemFilter.TextColor = ObtaRia.Main.CurrentTheme.AutoHideToolBar_Filter_ForeColor;
            }
            else
            {
                _itemFilter.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Unselected;
                _itemFilter.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            }
        }
        #endregion

        #region IScreen
        /// <summary>
        /// Explicit interface members forward to the public overrides, so both paths print the same
        /// way.
        /// </summary>
        void IScreen.PrintPreviewScreen()
        {
            PrintPreviewWindow();
        }

        public override void PrintPreviewWindow()
        {
            // The visual style prints the grid as it appears on screen, using the current columns
            // and colors.
            this._printManager.PrintingStyle = iGPrintingStyle.Visual;
            this._printManager.PrintPreview(this.CustomIGrid1);
        }

        void IScreen.PrintScreen()
        {
            PrintWindow();
        }

        public override void PrintWindow()
        {
            this._printManager.PrintingStyle = iGPrintingStyle.Visual;
            this._printManager.Print(this.CustomIGrid1);
        }

        /// <summary>
        /// Clears the trades only when the resetting market is one of this watchlist's markets, and
        /// restarts the row-key count.
        /// </summary>
        void IScreen.OnMarketOpenReset(string marketAbrv)
        {
            if (_markets.Contains(marketAbrv))
            {
                CustomIGrid1.Rows.Clear();
                rowCount = 0;
            }
        }

        /// <summary>
        /// This screen shows no notes, so note updates are ignored.
        /// </summary>
        public void NotesUpdated(string symbol)
        {
            ;
        }
        #endregion

        /// <summary>
        /// Falls back to the default watchlist if the saved one is gone, resets the grid container,
        /// and then reloads. Reloading clears the rows and resubscribes.
        /// </summary>
        public void Reset()
        {
            if (!_flatToolbarWatchlist.IsSelectedWatchlistAlreadyExist(_currentProperties.WatchlistID))
            {
                _currentProperties.WatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();
            }
            _mainGridContainer.Reset();
            SetWatchList(_currentProperties.WatchlistID);
        }
    }
}
