/*
 * Shows one back-tested strategy's results for every company in a watchlist sector, as a grid with
 * one row keyed by symbol per company. LoadReport clears the grid, raises LoadReportRequested and
 * queues LoadHistoricalData on the async worker. That method fetches the figures and posts them
 * back to the UI thread with BeginInvoke, where PublishBulkRealTimeData fills and sorts the rows
 * and reselects a company. Each selection change raises CompanyChanged with the symbol, interval,
 * period and strategy identifier, so that linked views can follow. Column layout, colours and row
 * height live in _Properties, which the properties dialogs replace and the window's saved state
 * reads and writes through Properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Common.Market;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services;
using FenvoVo.Menu.ContextMenu;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Dialogs.BackTesting;
using ObtaRia;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.Watchlist;
using EvteRio.Windows.iGridLib.Printing;

namespace TickerChartLive.Views.Screens.StrategyBackTesting
{
    /// <summary>
    /// A dockable screen that also acts as the companies subscriber of
    /// cls_StrategyBackTesting_Operation. It registers in the constructor and unregisters when
    /// disposed, so that changes saved as defaults in one screen reach every open one.
    /// </summary>
    public class StrategyBackTestingCompaniesScreen : TickerChartLive.Views.Screens.TickerChartDockContent.TCDockContent, IStrategyBackTesting_Companies, IScreen, IContextMenuInfo
    {
        /// <summary>
        /// Current settings of the screen: visible columns and their order, colours, row mode, row
        /// height and frozen column count. The constructor, SetProperties, LoadDefault and both
        /// properties dialogs replace the whole object, and the grid handlers change single fields
        /// in place.
        /// </summary>
        public TickerChartLive_Properties.clsBackTesting_Screen_Companies_Properties _Properties;

        #region Variables

        /// <summary>
        /// Raised with the symbol picked in the grid, or with a null symbol when a load ends with
        /// no rows, together with the settings the report was built for.
        /// </summary>
        public delegate void StrategyBackTesting_Companies_CompanyChangedEventHandler(string symbol, string interval, TickerChartLive_Properties.EnumPeriods period, string selectedStrategyIdentifier);
        private StrategyBackTesting_Companies_CompanyChangedEventHandler StrategyBackTestingCompaniesCompanyChangedEvent;

        public delegate void StrategyBackTesting_Companies_LoadReportRequestedEventHandler();
        private StrategyBackTesting_Companies_LoadReportRequestedEventHandler StrategyBackTestingCompaniesLoadReportRequestedEvent;

		/// <summary>
		/// Raised from the symbol menu to open the picked company elsewhere. The watchlist and
		/// sector are passed along, so the receiver can locate the company in the same list.
		/// </summary>
		public delegate void ShowComanyPerformanceRequestedEventHandler(string watchlistID, string sectorID, string symbol);
		private ShowComanyPerformanceRequestedEventHandler ShowComanyPerformanceRequestedEvent;

		public delegate void ShowChartRequestedEventHandler(string watchlistID, string sectorID, string symbol);
		private ShowChartRequestedEventHandler ShowChartRequestedEvent;

        /// <summary>
        /// Saves and restores the grid's column layout. GetProperties copies it into
        /// _Properties.IGridLayout, and SetProperties applies it back after the columns have been
        /// rebuilt.
        /// </summary>
        private GridLayoutInfo _IGridLayout;
        /// <summary>
        /// Sorting helper built over the same grid in the constructor. Only its construction
        /// appears in this class.
        /// </summary>
        public RealtimeSorter GridSorter;

        internal FenvoVo.CustomControls.CustomGridControl.CustomGrid CustomIGrid;
        internal FenvoVo.CustomControls.CustomLoadingPanel CustomLoadingPanel;

        private string _Interval;
        private string _selectedStrategyIdentifier;
        private TickerChartLive_Properties.EnumPeriods _period;
        private string _selectedWatchlistID;
        private string _selectedSectorID;
        private string _selectedSymbol;
        /// <summary>
        /// The most recent request queued by LoadReport. Its key joins the window GUID with a fixed
        /// suffix, so each screen queues under a key of its own.
        /// </summary>
        private Common.AsyncWorker.clsRequestInfo CurrentRequest;
        /// <summary>
        /// Result set of the last load, kept after the rows are drawn so that ResetSorting can
        /// rebuild the grid in received order without fetching again. LoadHistoricalData replaces
        /// it with an empty list before it does anything else.
        /// </summary>
        private List<cls_BackTestingValues_Info> CurrentData = new List<cls_BackTestingValues_Info>();
        /// <summary>
        /// Set by a click on the header of the column that is already sorted descending. The next
        /// BeforeContentsSorted clears it and drops sorting.
        /// </summary>
        private bool HeaderClicked;

        #region IGrid Contextmenus

        private FenvoVo.Menu.ContextMenu.InternalFlatContextMenu ContextMenuColumn;
        private FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem ContextMenuColumn_FreezeColumnItem;
        private FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator ContextMenuColumn_FreezeColumnSeparator;
        private FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem ContextMenuColumn_RemoveColumnItem;
        private FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator ContextMenuColumn_RemoveColumnSeparator;
        private FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem ContextMenuColumn_AutoWidth;
        private FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem ContextMenuColumn_EditColumnsItem;

        #endregion
        #region Symbol contextmenu

        /// <summary>
        /// Right-click menu of the grid body. ContextMenuSymbolOpening swaps in ContextMenuColumn
        /// instead when the pointer is over the header.
        /// </summary>
        private ContextMenuSymbolControl ContextMenuSymbol;
        public FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem ContextMenuSymbol_ColumnsSettingItem;
        public FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator ContextMenuSymbol_ColumnsSettingItem_Separator;
        private FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem ContextMenuSymbol_ViewInCompaniesPerformanceItem;
        private FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem ContextMenuSymbol_ViewInNewWindowItem;
        private FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem ContextMenuSymbol_ViewInChartItem;
        private FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator ContextMenu_FolderItemsSeparator;
        private FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem ContextMenuSymbol_GridColorsItem;
        private FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem ContextMenuSymbol_BackTestingSettingsItem;
        private FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem ContextMenuSymbol_PropertiesItem;

        #endregion

        /// <summary>
        /// Prints or previews the grid itself. PrintWindow and PrintPreviewWindow set the Simple
        /// style before each call.
        /// </summary>
        private iGPrintManager iGPrintManager1 = new iGPrintManager();

        private System.ComponentModel.IContainer components;

        #endregion

        public override TickerChartLive.Services.Screens.ScreenType Type
        {
            get
            {
                return ScreenType.StrategyBackTestingCompanies;
            }
        }

        public override Size DefaultSize
        {
            get
            {
                return new Size(1020, 750);
            }
        }

        /// <summary>
        /// The watchlist ID comes from the selected watchlist set on the screen, the same value
        /// GetWatchListID returns.
        /// </summary>
        public override string GetWatchlistID()
        {
            return this.WatchListId;
        }

        /// <summary>
        /// Both checks must pass: the user must be authorized for this feature, and the number of
        /// open screens of this type must be within its limit. Failing either one reports the
        /// features as unauthorized.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.StrategyBackTestingCompanies))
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
        /// Custom accessors update the delegate field without a lock. Each one reads the current
        /// handler chain, builds a new chain and publishes it with Interlocked.CompareExchange.
        /// </summary>
        public event StrategyBackTesting_Companies_CompanyChangedEventHandler CompanyChanged
        {
            add
            {
                StrategyBackTesting_Companies_CompanyChangedEventHandler handler2;
                StrategyBackTesting_Companies_CompanyChangedEventHandler strategyBackTestingCompaniesCompanyChangedEvent = this.StrategyBackTestingCompaniesCompanyChangedEvent;
                // If another thread swapped the field between the read and the exchange,
                // CompareExchange returns that newer chain instead of handler2. The loop then
                // retries on it, so no concurrent subscription is lost.
                do
                {
                    handler2 = strategyBackTestingCompaniesCompanyChangedEvent;
                    StrategyBackTesting_Companies_CompanyChangedEventHandler handler3 = (StrategyBackTesting_Companies_CompanyChangedEventHandler)Delegate.Combine(handler2, value);
                    strategyBackTestingCompaniesCompanyChangedEvent = Interlocked.CompareExchange<StrategyBackTesting_Companies_CompanyChangedEventHandler>(ref this.StrategyBackTestingCompaniesCompanyChangedEvent, handler3, handler2);
                }
                while (strategyBackTestingCompaniesCompanyChangedEvent != handler2);
            }
            // Delegate.Remove takes out the last matching occurrence of value. Removing a handler
            // that was never added leaves the chain as it was, and the loop still ends after one
            // pass.
            remove
            {
                StrategyBackTesting_Companies_CompanyChangedEventHandler handler2;
                StrategyBackTesting_Companies_CompanyChangedEventHandler strategyBackTestingCompaniesCompanyChangedEvent = this.StrategyBackTestingCompaniesCompanyChangedEvent;
                do
                {
                    handler2 = strategyBackTestingCompaniesCompanyChangedEvent;
                    StrategyBackTesting_Companies_CompanyChangedEventHandler handler3 = (StrategyBackTesting_Companies_CompanyChangedEventHandler)Delegate.Remove(handler2, value);
                    strategyBackTestingCompaniesCompanyChangedEvent = Interlocked.CompareExchange<StrategyBackTesting_Companies_CompanyChangedEventHandler>(ref this.StrategyBackTestingCompaniesCompanyChangedEvent, handler3, handler2);
                }
                while (strategyBackTestingCompaniesCompanyChangedEvent != handler2);
            }
        }

        /// <summary>
        /// Raised by LoadReport after the grid is cleared and before the data request is queued.
        /// Listeners can therefore react while the loading image is about to appear.
        /// </summary>
        public event StrategyBackTesting_Companies_LoadReportRequestedEventHandler LoadReportRequested
        {
            add
            {
                StrategyBackTesting_Companies_LoadReportRequestedEventHandler handler2;
                StrategyBackTesting_Companies_LoadReportRequestedEventHandler strategyBackTestingCompaniesLoadReportRequestedEvent = this.StrategyBackTestingCompaniesLoadReportRequestedEvent;
                do
                {
                    handler2 = strategyBackTestingCompaniesLoadReportRequestedEvent;
                    StrategyBackTesting_Companies_LoadReportRequestedEventHandler handler3 = (StrategyBackTesting_Companies_LoadReportRequestedEventHandler)Delegate.Combine(handler2, value);
                    strategyBackTestingCompaniesLoadReportRequestedEvent = Interlocked.CompareExchange<StrategyBackTesting_Companies_LoadReportRequestedEventHandler>(ref this.StrategyBackTestingCompaniesLoadReportRequestedEvent, handler3, handler2);
                }
                while (strategyBackTestingCompaniesLoadReportRequestedEvent != handler2);
            }
            remove
            {
                StrategyBackTesting_Companies_LoadReportRequestedEventHandler handler2;
                StrategyBackTesting_Companies_LoadReportRequestedEventHandler strategyBackTestingCompaniesLoadReportRequestedEvent = this.StrategyBackTestingCompaniesLoadReportRequestedEvent;
                do
                {
                    handler2 = strategyBackTestingCompaniesLoadReportRequestedEvent;
                    StrategyBackTesting_Companies_LoadReportRequestedEventHandler handler3 = (StrategyBackTesting_Companies_LoadReportRequestedEventHandler)Delegate.Remove(handler2, value);
                    strategyBackTestingCompaniesLoadReportRequestedEvent = Interlocked.CompareExchange<StrategyBackTesting_Companies_LoadReportRequestedEventHandler>(ref this.StrategyBackTestingCompaniesLoadReportRequestedEvent, handler3, handler2);
                }
                while (strategyBackTestingCompaniesLoadReportRequestedEvent != handler2);
            }
        }

		/// <summary>
		/// Uses the same compare-and-swap subscription loop as CompanyChanged.
		/// </summary>
		public event ShowComanyPerformanceRequestedEventHandler ShowComanyPerformanceRequested
		{
			add
			{
				ShowComanyPerformanceRequestedEventHandler handler2;
				ShowComanyPerformanceRequestedEventHandler showComanyPerformanceRequestedEvent = this.ShowComanyPerformanceRequestedEvent;
				do
				{
					handler2 = showComanyPerformanceRequestedEvent;
					ShowComanyPerformanceRequestedEventHandler handler3 = (ShowComanyPerformanceRequestedEventHandler)Delegate.Combine(handler2, value);
					showComanyPerformanceRequestedEvent = Interlocked.CompareExchange<ShowComanyPerformanceRequestedEventHandler>(ref this.ShowComanyPerformanceRequestedEvent, handler3, handler2);
				}
				while (showComanyPerformanceRequestedEvent != handler2);
			}
			remove
			{
				ShowComanyPerformanceRequestedEventHandler handler2;
				ShowComanyPerformanceRequestedEventHandler showComanyPerformanceRequestedEvent = this.ShowComanyPerformanceRequestedEvent;
				do
				{
					handler2 = showComanyPerformanceRequestedEvent;
					ShowComanyPerformanceRequestedEventHandler handler3 = (ShowComanyPerformanceRequestedEventHandler)Delegate.Remove(handler2, value);
					showComanyPerformanceRequestedEvent = Interlocked.CompareExchange<ShowComanyPerformanceRequestedEventHandler>(ref this.ShowComanyPerformanceRequestedEvent, handler3, handler2);
				}
				while (showComanyPerformanceRequestedEvent != handler2);
			}
		}

		/// <summary>
		/// Uses the same compare-and-swap subscription loop. The only raiser is the "Open Chart"
		/// symbol-menu item.
		/// </summary>
		public event ShowChartRequestedEventHandler ShowChartRequested
		{
			add
			{
				ShowChartRequestedEventHandler handler2;
				ShowChartRequestedEventHandler showChartRequestedEvent = this.ShowChartRequestedEvent;
				do
				{
					handler2 = showChartRequestedEvent;
					ShowChartRequestedEventHandler handler3 = (ShowChartRequestedEventHandler)Delegate.Combine(handler2, value);
					showChartRequestedEvent = Interlocked.CompareExchange<ShowChartRequestedEventHandler>(ref this.ShowChartRequestedEvent, handler3, handler2);
				}
				while (showChartRequestedEvent != handler2);
			}
			remove
			{
				ShowChartRequestedEventHandler handler2;
				ShowChartRequestedEventHandler showChartRequestedEvent = this.ShowChartRequestedEvent;
				do
				{
					handler2 = showChartRequestedEvent;
					ShowChartRequestedEventHandler handler3 = (ShowChartRequestedEventHandler)Delegate.Remove(handler2, value);
					showChartRequestedEvent = Interlocked.CompareExchange<ShowChartRequestedEventHandler>(ref this.ShowChartRequestedEvent, handler3, handler2);
				}
				while (showChartRequestedEvent != handler2);
			}
		}

        /// <summary>
        /// The persisted identity is the full type name followed by ",WindowGUID=" and the GUID.
        /// For example, a GUID of abc gives
        /// "TickerChartLive.Views.Screens.StrategyBackTesting.StrategyBackTestingCompaniesScreen,WindowGUID=abc".
        /// </summary>
        protected override string GetPersistString()
        {
            return this.GetType().ToString() + ",WindowGUID=" + this.WindowGUID;
        }

        /// <summary>
        /// A non-empty custom title wins. When the custom title is null or empty, the translated
        /// fixed caption from GetWindowTitle is used.
        /// </summary>
        public override TickerChartDocking.Docking.IWindowTitleInfo GetWindowTitleInfo()
        {
            TickerChartLive.Views.Screens.TickerChartDockContent.WindowTitleInfo titleInfo = new TickerChartLive.Views.Screens.TickerChartDockContent.WindowTitleInfo();
            titleInfo.Title = new TickerChartDocking.Docking.WindowTitleTextItem(this.CustomTitle);
            if (String.IsNullOrEmpty(titleInfo.Title.Text))
            {
                titleInfo.Title = new TickerChartDocking.Docking.WindowTitleTextItem(this.GetWindowTitle());
            }
            return titleInfo;
        }

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("Company Performance");
        }

        public string Interval
        {
            get
            {
                return this._Interval;
            }
            set
            {
                this._Interval = value;
            }
        }

        public string SelectedStrategyIdentifier
        {
            get
            {
                return this._selectedStrategyIdentifier;
            }
            set
            {
                this._selectedStrategyIdentifier = value;
            }
        }

        public TickerChartLive_Properties.EnumPeriods Period
        {
            get
            {
                return this._period;
            }
            set
            {
                this._period = value;
            }
        }

        public string WatchListId
        {
            get
            {
                return this._selectedWatchlistID;
            }
            set
            {
                this._selectedWatchlistID = value;
            }
        }

        public string SectorId
        {
            get
            {
                return this._selectedSectorID;
            }
            set
            {
                this._selectedSectorID = value;
            }
        }

        public string SelectedSymbol
        {
            get
            {
                return this._selectedSymbol;
            }
            set
            {
                this._selectedSymbol = value;
            }
        }

        /// <summary>
        /// Reading syncs the window GUID, the tab settings and the current grid layout into
        /// _Properties before returning it. Writing expects a
        /// clsBackTesting_Screen_Companies_Properties, because the setter casts to that type.
        /// </summary>
        public TickerChartLive_Properties.clsProperties Properties
        {
            get
            {
                return this.GetProperties();
            }
            set
            {
                this.SetProperties((TickerChartLive_Properties.clsBackTesting_Screen_Companies_Properties)value);
            }
        }

        /// <summary>
        /// The same _Properties instance is returned and updated in place, not a copy. If a step
        /// throws, the error is logged and the object is returned with whatever fields were updated
        /// before the failure.
        /// </summary>
        private TickerChartLive_Properties.clsBackTesting_Screen_Companies_Properties GetProperties()
        {
            try
            {
                this._Properties.WindowGUID = this.WindowGUID;
                this.GetTabProperties(this._Properties);

                // The layout is read last, so the saved settings match the grid's column order and
                // widths at this moment.
                this._Properties.IGridLayout = this._IGridLayout.Layout;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return this._Properties;
        }

        /// <summary>
        /// Restores a saved screen. The order matters: the columns are rebuilt from VisibleColumns
        /// by LoadProperties first, and the saved layout is then laid over those columns.
        /// </summary>
        private void SetProperties(TickerChartLive_Properties.clsBackTesting_Screen_Companies_Properties lProperties)
        {
            try
            {
                // When the screen theme differs from the current general theme, the saved colours
                // are recomputed for the current theme before use, so the restored screen is not
                // shown in the old theme's colours.
                if (TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.ScreenTheme != TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme)
                {
                    lProperties.SetThemeColors();
                }

                this._Properties = lProperties;

                this.SetTabProperties(this._Properties);

                this.LoadProperties(this._Properties);

                // Applied after LoadProperties so that the stored widths and positions are not
                // overwritten by UpdateVisibleColumns' default widths and ordering.
                this._IGridLayout.Layout = this._Properties.IGridLayout;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Wired to Disposed in InitializeComponent. It drops the screen from the subscriber list,
        /// so that NotifyCompaniesSubscribers no longer reaches a closed window.
        /// </summary>
        private void OnDisposed(object sender, EventArgs eventArgs)
        {
            cls_StrategyBackTesting_Operation.Instance.RemoveCompaniesSubscriber(this);
        }

        /// <summary>
        /// The order of setup matters. The grid only exists after InitDesigner, and both the layout
        /// helper and the sorter wrap it. The menus hook into the grid, and LoadProperties builds
        /// the columns that the grid needs. Any failure is logged, which can leave a partly built
        /// screen.
        /// </summary>
        public StrategyBackTestingCompaniesScreen()
        {
            try
            {
                this.InitializeComponent();

                // Starts from the stored default properties for this screen type. A saved window
                // later replaces them through SetProperties.
                this._Properties = (TickerChartLive_Properties.clsBackTesting_Screen_Companies_Properties)TickerChartLive_Properties.clsPropertiesReadWrite.ReadDefaultProperties(typeof(TickerChartLive_Properties.clsBackTesting_Screen_Companies_Properties));

                // Must run before anything touches CustomIGrid or CustomLoadingPanel, because both
                // are created here.
                this.InitDesigner();
                this.DockAreas = (TickerChartDocking.Docking.DockAreas.DockLeft | TickerChartDocking.Docking.DockAreas.DockRight | TickerChartDocking.Docking.DockAreas.DockTop | TickerChartDocking.Docking.DockAreas.DockBottom | TickerChartDocking.Docking.DockAreas.Document);
                this.ShowIcon = false;
                this.ShowInTaskbar = false;

                this.SetControlsDirection();

                // Created only now, after InitDesigner, because the helper wraps the grid instance
                // passed to it.
                this._IGridLayout = new GridLayoutInfo(this.CustomIGrid);
                this.GridSorter = new iGridSorter(this.CustomIGrid);

                this.BuildContextMenuColumn();
                this.BuildContextMenuSymbol();

                // Builds the columns and styling from the default properties, so the grid has
                // columns before any report loads.
                this.LoadProperties(this._Properties);
                // From here on, NotifyCompaniesSubscribers can push properties saved as defaults
                // by any screen of this kind into this one.
                cls_StrategyBackTesting_Operation.Instance.RegisterCompaniesSubscriber(this);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Only Arabic switches the screen to right-to-left. Otherwise the inherited RightToLeft
        /// value is left unchanged.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Applies the global grid colours from the application state and this screen's own row
        /// mode, row height and header colours, then rebuilds the columns. The application's grid
        /// colours always override any colours stored in the properties.
        /// </summary>
        private void LoadProperties(TickerChartLive_Properties.clsBackTesting_Screen_Companies_Properties properties)
        {
            try
            {
                this.CustomIGrid.ShowVerticalGridlines = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
                this.CustomIGrid.VerticalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
                this.CustomIGrid.ShowHorizontalGridlines = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
                this.CustomIGrid.HorizontalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
                this.CustomIGrid.UseSelectionCustomSettings = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
                this.CustomIGrid.Grid_Selection_BackColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
                this.CustomIGrid.Grid_Selection_ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
                this.CustomIGrid.Grid_Selection_BorderColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

                // Existing rows get the new height as well, because DefaultRow.Height is only used
                // for rows added later.
                this.CustomIGrid.UserRowMode = properties.RowMode;
                this.CustomIGrid.DefaultRow.Height = properties.RowHeight;
                foreach (iGRow row in this.CustomIGrid.Rows)
                    row.Height = properties.RowHeight;
                this.CustomIGrid.Header_BackColor1 = properties.Header_BackColor1;
                this.CustomIGrid.Header_BackColor2 = properties.Header_BackColor2;
                this.CustomIGrid.Header_ForeColor = properties.Header_ForeColor;

                this.UpdateVisibleColumns();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Keeps the current selection before the rows are wiped, so PublishBulkRealTimeData can
        /// reselect the same company after a reload. An existing SelectedSymbol is never
        /// overwritten here. A selected row is preferred over a selected cell.
        /// </summary>
        public void EmptyScreen()
        {
            if (String.IsNullOrEmpty(this.SelectedSymbol) && this.CustomIGrid.SelectedRows.Count > 0)
            {
                this.SelectedSymbol = this.CustomIGrid.SelectedRows[0].Key;
            }
            else if (String.IsNullOrEmpty(this.SelectedSymbol) && this.CustomIGrid.SelectedCells.Count > 0)
            {
                this.SelectedSymbol = this.CustomIGrid.SelectedCells[0].RowKey;
            }
            // Clearing the rows does not touch CurrentData. The previous results stay in memory
            // until LoadHistoricalData replaces them.
            this.CustomIGrid.Rows.Clear();
        }

        /// <summary>
        /// Entry point for every refresh, used by Reset and LoadDefault. The actual fetch runs
        /// later in LoadHistoricalData, so this method returns right after queuing the request and
        /// showing the loading image.
        /// </summary>
        public void LoadReport()
        {
            try
            {
                this.EmptyScreen();

                // Raised after EmptyScreen, so listeners see an empty grid with the remembered
                // symbol already stored.
                if (StrategyBackTestingCompaniesLoadReportRequestedEvent != null)
                    StrategyBackTestingCompaniesLoadReportRequestedEvent();

                // The key is stable for each window. For example, the GUID abc gives
                // "abc-Companies-LoadHistoricalData", so repeated refreshes of one screen reuse
                // the same request key.
                String tempGuid = this.WindowGUID + "-Companies-LoadHistoricalData";
                this.CurrentRequest = new Common.AsyncWorker.clsRequestInfo(tempGuid);
                this.CurrentRequest.MethodName = LoadHistoricalData;
                this.CurrentRequest.Parameters = new object[] { this };

                // The request carries LoadHistoricalData as the method to run and this screen as
                // its only parameter.
                Common.AsyncWorker.AsyncWorker.GetInstance.AddRequest(tempGuid, this.CurrentRequest);

                // Shown after queuing. The image is hidden again at the end of
                // PublishBulkRealTimeData, or by the error path of LoadHistoricalData.
                this.CustomLoadingPanel.ShowLoadingImage();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Replaces the properties wholesale, reapplies them to the grid and reloads the data. The
        /// properties dialogs use it for changes aimed at this screen only, and subscriber
        /// notifications can use it as well.
        /// </summary>
        public void LoadDefault(TickerChartLive_Properties.clsBackTesting_Screen_Companies_Properties properties)
        {
            try
            {
                this._Properties = properties;
                this.LoadProperties(this._Properties);
                this.LoadReport();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Makes the grid's columns match _Properties.VisibleColumns. It adds the missing keys,
        /// sets their alignment, removes every column not listed and moves the rest into list
        /// order. For example, with the list [Symbol, NetProfit] and grid columns [Title,
        /// NetProfit], Symbol is added, Title is removed and Symbol is moved to position 0.
        /// </summary>
        private void UpdateVisibleColumns()
        {
            try
            {
                // Existing columns keep their width. The width from GetColWidth is only used when
                // a column is created.
                for (int colIndex = 0; colIndex <= this._Properties.VisibleColumns.Length - 1; colIndex++)
                {
                    string colKey = this._Properties.VisibleColumns[colIndex];
                    AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo(colKey);
                    int width = this.GetColWidth(colKey);

                    // Caption and the numbers-font flag come from the column catalogue, looked up
                    // by the same key as the width.
                    if ((this.CustomIGrid.Cols.KeyExists(colKey)) == false)
                    {
                        this.CustomIGrid.AddDefaultColumn(colKey, columnInfo.Caption, width, columnInfo.NeedNumbersFont);
                    }
                    // Title and CompanyName are left-aligned text columns. Every other column,
                    // including the numeric figures, is centred in both the header and the cells.
                    if (colKey == "Title")
                    {
                        this.CustomIGrid.Cols[colKey].ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
                        this.CustomIGrid.Cols[colKey].CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                    }
                    else if (colKey == "CompanyName")
                    {
                        this.CustomIGrid.Cols[colKey].ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
                        this.CustomIGrid.Cols[colKey].CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                    }                    
                    else
                    {
                        this.CustomIGrid.Cols[colKey].ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                        this.CustomIGrid.Cols[colKey].CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                    }
                }

                // Keys are gathered first and removed afterwards, because removing while walking
                // Cols by index would shift the later columns and skip some of them.
                List<string> invisibleColumns = new List<string>();

                for (int i = 0; i < this.CustomIGrid.Cols.Count; i++)
                {
                    string key = this.CustomIGrid.Cols[i].Key;
                    if (Array.IndexOf(this._Properties.VisibleColumns, key) == -1)
                    {
                        invisibleColumns.Add(key);
                    }
                }

                for (int i = 0; i < invisibleColumns.Count; i++)
                {
                    this.CustomIGrid.Cols.RemoveAt(invisibleColumns[i]);
                }

                // Every remaining column can be dragged and resized, whether it was just added or
                // already present.
                foreach (iGCol col in this.CustomIGrid.Cols)
                {
                    col.AllowMoving = true;
                    col.AllowSizing = true;
                }

                // Rebuilds VisibleColumns as a new array with the same keys in the same order.
                List<string> visibleColumns = new List<string>(this._Properties.VisibleColumns);
                this._Properties.VisibleColumns = visibleColumns.ToArray();

                // Each listed key is moved to its position in the list, in ascending order. After
                // the loop the grid order matches VisibleColumns from left to right.
                for (int i = 0; i <= this._Properties.VisibleColumns.Length - 1; i++)
                {
                    string colKey = this._Properties.VisibleColumns[i];
                    int desiredIndex = i;
                    if (desiredIndex != this.CustomIGrid.Cols.Count)
                    {
                        this.CustomIGrid.Cols[colKey].Move(desiredIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Returns the catalogue width for the key, or 0 for an unknown key, scaled up for the
        /// larger font sizes.
        /// </summary>
        private int GetColWidth(string colKey)
        {
            AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo(colKey);
            if (columnInfo == null)
                return 0;

            int columnWidth = columnInfo.Width;
            Common.clsFontController.FontSizeType currentFontSize = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontSize;
            // Only sizes 2, 4 and 6 change the width, by factors 1.2, 1.4 and 1.6, and the result
            // is truncated by the int cast. For example, a width of 85 at size 4 becomes
            // (int)119.0 = 119, and at size 2 it becomes (int)102.0 = 102. Every other listed
            // size, and any unlisted one, keeps the catalogue width.
            switch ((int)currentFontSize)
            {
                case -2:
                    break;
                case -1:
                    break;
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    columnWidth = (int)(columnWidth * 1.2);
                    break;
                case 3:
                    break;
                case 4:
                    columnWidth = (int)(columnWidth * 1.4);
                    break;
                case 5:
                    break;
                case 6:
                    columnWidth = (int)(columnWidth * 1.6);
                    break;
            }

            return columnWidth;
        }

        /// <summary>
        /// Fetches the companies' results for the current strategy, interval and period. It then
        /// hands them to PublishBulkRealTimeData through BeginInvoke. The UI work happens there,
        /// because this method touches the grid only through that posted call.
        /// </summary>
        public void LoadHistoricalData(object[] parameters)
        {
            // Reset first, so that an early return or an exception still publishes an empty list
            // rather than the previous results.
            this.CurrentData = new List<cls_BackTestingValues_Info>();

            try
            {
                #region Start

                // With no strategy selected, nothing is fetched. The finally block still publishes
                // the empty list, so the grid stays empty, the loading image is hidden and
                // CompanyChanged is raised with a null symbol.
                if (String.IsNullOrEmpty(this.SelectedStrategyIdentifier))
                    return;
                // The period is turned into the first date the back test should cover.
                DateTime startDate = cls_StrategyBackTesting_Operation.GetStartDateFromPeriod(this.Period);
                string symbols = "";
                string watchlistID = "";
                // Two ways of naming the companies are used. A watchlist that is not user-made,
                // with the "SectorMainboard" sector, is sent by its ID with an empty symbol list.
                // Anything else is sent as the sector's symbols joined with commas, for example
                // "AAA,BBB,CCC", with an empty watchlist ID.
                if (!(WatchlistsService.Instance.IsUserMade(this.WatchListId)) && this.SectorId == "SectorMainboard")
                {
                    watchlistID = this.WatchListId;
                }
                else
                {
                    // When the sector has no symbols, symbols stays "" and the request carries
                    // neither symbols nor a watchlist ID.
                    List<string> sectorCompaniesSymbols = WatchlistsService.Instance.GetWatchlist(this.WatchListId).GetSector(this.SectorId).ToSymbols();
                    if (sectorCompaniesSymbols.Count > 0)
                    {
                        symbols = String.Join(",", sectorCompaniesSymbols);
                    }
                }
                String initialCapital = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.InitialCapital;
                String commission = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.Commission;
                // Initial capital and commission come from the application-wide back-testing
                // settings as strings, so every screen fetches with the same capital and fees.
                this.CurrentData = cls_StrategyBackTesting_Operation.Instance.GetCompaniesStrategyDetails(this.Interval, startDate, initialCapital, commission, this.SelectedStrategyIdentifier, symbols, watchlistID);

                #endregion
            }
            catch (Exception ex)
            {
                // On failure the loading image is hidden through the UI thread. The finally block
                // below still publishes whatever CurrentData holds, which is the empty list if the
                // fetch failed.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                if (this.IsHandleCreated)
                    BeginInvoke((MethodInvoker)HideLoadingImage);
            }
            finally
            {
                // BeginInvoke needs a window handle. If the handle was never created, nothing is
                // posted, and neither the grid nor the loading image is updated by this load.
                if (this.IsHandleCreated)
                    BeginInvoke(new _PublishBulkRealTimeData(this.PublishBulkRealTimeData), new object[] { this.CurrentData });
            }
        }
        /// <summary>
        /// Signature of PublishBulkRealTimeData, used to marshal the result list onto the UI
        /// thread.
        /// </summary>
        private delegate void _PublishBulkRealTimeData(List<cls_BackTestingValues_Info> strategiesData);
        /// <summary>
        /// Runs on the UI thread. It writes one row per symbol, fills only the columns currently
        /// shown, sorts the grid, restores the selection and tells listeners which company is now
        /// current. ResetSorting also calls it directly, to rebuild the rows from CurrentData.
        /// </summary>
        private void PublishBulkRealTimeData(List<cls_BackTestingValues_Info> strategiesData)
        {
            try
            {
                // Rows are keyed by symbol, so two entries for the same symbol share one row, and
                // the later entry's values overwrite the earlier ones.
                foreach (cls_BackTestingValues_Info lStrategyData in strategiesData)
                {
                    cls_BackTesting_Info lStrategy = cls_StrategyBackTesting_Operation.Instance.GetStrategy(lStrategyData.StrategyId);
                    // Entries whose strategy ID is unknown to the operation service are skipped
                    // and get no row.
                    if (lStrategy != null)
                    {
                        // Rows are created on demand. ResetSorting and EmptyScreen clear the grid
                        // first, so after a reload the rows follow the order of the incoming list
                        // until Sort runs.
                        if (!(this.CustomIGrid.Rows.KeyExists(lStrategyData.Symbol)))
                        {
                            this.CustomIGrid.Rows.Add().Key = lStrategyData.Symbol;
                        }
                        iGRow _Row = this.CustomIGrid.Rows[lStrategyData.Symbol];
                        // Each value goes through the shared formatter with a column type and the
                        // row's symbol. Hidden columns are skipped, so adding a column later shows
                        // nothing until the next load or ResetSorting.
                        if (this.CustomIGrid.Cols.KeyExists("Title"))
                        {
                            _Row.Cells["Title"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.TEMPLATE, Common.GlobalFlags.IsArabic ? lStrategy.ArabicTitle : lStrategy.Title, lStrategyData.Symbol);
                        }
                        if (this.CustomIGrid.Cols.KeyExists("TotalTransactions"))
                        {
                            _Row.Cells["TotalTransactions"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.PERCENTAGE, Common.ConversionUtils.ToString(lStrategyData.TotalTransactions), lStrategyData.Symbol);
                        }
                        if (this.CustomIGrid.Cols.KeyExists("WinTransactions"))
                        {
                            _Row.Cells["WinTransactions"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.PERCENTAGE, Common.ConversionUtils.ToString(lStrategyData.WinTransactions), lStrategyData.Symbol);
                        }
                        if (this.CustomIGrid.Cols.KeyExists("LossTransactions"))
                        {
                            _Row.Cells["LossTransactions"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.PERCENTAGE, Common.ConversionUtils.ToString(lStrategyData.LossTransactions), lStrategyData.Symbol);
                        }
                        if (this.CustomIGrid.Cols.KeyExists("InitialCapital"))
                        {
                            _Row.Cells["InitialCapital"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.NUMBER, Common.ConversionUtils.ToString(lStrategyData.InitialCapital), lStrategyData.Symbol);
                        }
                        if (this.CustomIGrid.Cols.KeyExists("CurrentCapital"))
                        {
                            _Row.Cells["CurrentCapital"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.NUMBER, Common.ConversionUtils.ToString(lStrategyData.CurrentCapital), lStrategyData.Symbol);
                        }
                        if (this.CustomIGrid.Cols.KeyExists("NetProfit"))
                        {
                            _Row.Cells["NetProfit"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.NUMBER, Common.ConversionUtils.ToString(lStrategyData.NetProfit), lStrategyData.Symbol);
                        }
                        if (this.CustomIGrid.Cols.KeyExists("AbsolutePerformance"))
                        {
                            _Row.Cells["AbsolutePerformance"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.PERCENTAGE, Common.ConversionUtils.ToString(lStrategyData.AbsolutePerformance), lStrategyData.Symbol);
                        }
                        if (this.CustomIGrid.Cols.KeyExists("IndexPerformance"))
                        {
                            _Row.Cells["IndexPerformance"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.PERCENTAGE, Common.ConversionUtils.ToString(lStrategyData.IndexPerformance), lStrategyData.Symbol);
                        }
                        if (this.CustomIGrid.Cols.KeyExists("BuyAndHoldPerformance"))
                        {
                            _Row.Cells["BuyAndHoldPerformance"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.PERCENTAGE, Common.ConversionUtils.ToString(lStrategyData.BuyAndHoldPerformance), lStrategyData.Symbol);
                        }
                        if (this.CustomIGrid.Cols.KeyExists("StrategyToMarketPerformance"))
                        {
                            _Row.Cells["StrategyToMarketPerformance"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.PERCENTAGE, Common.ConversionUtils.ToString(lStrategyData.StrategyToMarketPerformance), lStrategyData.Symbol);
                        }
                        if (this.CustomIGrid.Cols.KeyExists("StrategyToBuyAndHoldPerformance"))
                        {
                            _Row.Cells["StrategyToBuyAndHoldPerformance"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.PERCENTAGE, Common.ConversionUtils.ToString(lStrategyData.StrategyToBuyAndHoldPerformance), lStrategyData.Symbol);
                        }
                        if (this.CustomIGrid.Cols.KeyExists("AverageBarsHeld"))
                        {
                            _Row.Cells["AverageBarsHeld"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.TIME_DESCRIPTION, Common.ConversionUtils.ToString(lStrategyData.AverageBarsHeld), lStrategyData.Symbol);
                        }
                        if (this.CustomIGrid.Cols.KeyExists("Expectancy"))
                        {
                            _Row.Cells["Expectancy"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.NUMBER_WITH_GROUPING, Common.ConversionUtils.ToString(lStrategyData.Expectancy), lStrategyData.Symbol);
                        }
                        if (this.CustomIGrid.Cols.KeyExists("PayoffRatio"))
                        {
                            _Row.Cells["PayoffRatio"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.NUMBER_WITH_GROUPING, Common.ConversionUtils.ToString(lStrategyData.PayoffRatio), lStrategyData.Symbol);
                        }
                        if (this.CustomIGrid.Cols.KeyExists("ProfitFactor"))
                        {
                            _Row.Cells["ProfitFactor"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.NUMBER_WITH_GROUPING, Common.ConversionUtils.ToString(lStrategyData.ProfitFactor), lStrategyData.Symbol);
                        }
                        if (this.CustomIGrid.Cols.KeyExists("CAR"))
                        {
                            _Row.Cells["CAR"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.NUMBER_WITH_GROUPING, Common.ConversionUtils.ToString(lStrategyData.CAR), lStrategyData.Symbol);
                        }
                        if (this.CustomIGrid.Cols.KeyExists("CompanyName"))
                        {
                            _Row.Cells["CompanyName"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.TEXT, lStrategyData.CompanyName, lStrategyData.Symbol);
                        }
                        // The Symbol cell shows the company's symbol without its abbreviation.
                        // When the market service has no entry for the symbol, the cell stays
                        // empty.
                        if (this.CustomIGrid.Cols.KeyExists("Symbol"))
                        {
                            CompanyRowInfo lCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(lStrategyData.Symbol);
                            if (lCompanyInfo != null)
                            {
                                _Row.Cells["Symbol"].Value = Services.MarketsDataFormat.DataFormaterFactory.Instance.FormatField(Services.MarketsDataFormat.PriceBoardColumns.SYMBOL, lCompanyInfo.SymbolWithoutAbrv, lStrategyData.Symbol);
                            }
                        }
                    }
                }

                // Reapplies whatever sort the grid holds. After ResetSorting has cleared the sort
                // object, the rows keep their received order.
                this.CustomIGrid.Sort();

                if (this.CustomIGrid.Rows.Count > 0)
                {
                    // The remembered symbol is reselected if it is still in the new data.
                    // Otherwise the first row is selected. In row mode the whole row is selected;
                    // in cell mode only its first cell.
                    if (String.IsNullOrEmpty(this.SelectedSymbol) == false && this.CustomIGrid.Rows.KeyExists(this.SelectedSymbol))
                    {
                        this.CustomIGrid.PerformAction(iGActions.GoFirst);
                        this.CustomIGrid.PerformAction(iGActions.GoRight);
                        if (this._Properties.RowMode)
                        {
                            this.CustomIGrid.Rows[this.SelectedSymbol].Selected = true;
                        }
                        else
                        {
                            this.CustomIGrid.Rows[this.SelectedSymbol].Cells[0].Selected = true;
                        }
                        this.CustomIGrid.Rows[this.SelectedSymbol].EnsureVisible();
                        this.CustomIGrid.CurRowIndex = this.CustomIGrid.Rows[this.SelectedSymbol].Index;
                    }
                    else
                    {
                        if (this._Properties.RowMode)
                        {
                            this.CustomIGrid.Rows[0].Selected = true;
                        }
                        else
                        {
                            this.CustomIGrid.Rows[0].Cells[0].Selected = true;
                        }
                        this.CustomIGrid.Rows[0].EnsureVisible();
                        this.CustomIGrid.CurRowIndex = this.CustomIGrid.Rows[0].Index;
                    }
                    // Raises CompanyChanged for the row just selected, so the linked views load
                    // that company.
                    this.ChangedRow();
                }
                else
                {
                    // An empty result still notifies listeners, with a null symbol, so they can
                    // clear what they show for the previous company.
                    if (this.StrategyBackTestingCompaniesCompanyChangedEvent != null)
                        this.StrategyBackTestingCompaniesCompanyChangedEvent(null, this.Interval, this.Period, this.SelectedStrategyIdentifier);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // Runs on success and on failure, so the loading image shown by LoadReport is
                // always taken down on this path.
                HideLoadingImage();
            }
        }

        /// <summary>
        /// Selects a company from outside the grid. A null or empty symbol, or one with no row, is
        /// ignored without raising CompanyChanged.
        /// </summary>
        public void SetSeletedSymbol(string symbol)
        {
            try
            {
                if ((String.IsNullOrEmpty(symbol) == false) && this.CustomIGrid.Rows.KeyExists(symbol))
                {
                    this.CustomIGrid.PerformAction(iGActions.GoRight);
                    this.CustomIGrid.PerformAction(iGActions.GoFirst);
                    if (this._Properties.RowMode)
                    {
                        this.CustomIGrid.Rows[symbol].Selected = true;
                    }
                    else
                    {
                        this.CustomIGrid.Rows[symbol].Cells[0].Selected = true;
                    }
                    this.CustomIGrid.Rows[symbol].EnsureVisible();
                    this.CustomIGrid.CurRowIndex = this.CustomIGrid.Rows[symbol].Index;
                    this.ChangedRow();
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Returns the grid's column keys in their on-screen order. The dialogs therefore start
        /// from the layout the user has arranged, not from the last saved list.
        /// </summary>
        private string[] GetPropertiesVisibleColumns()
        {
            SortedList<int, string> _VisibleColumnsList = new SortedList<int, string>();
            foreach (iGCol col in this.CustomIGrid.Cols)
            {
                string _ColKey = col.Key;

                // The SortedList is keyed by each column's display Order, so its values come out
                // left to right. For example, orders 2, 0 and 1 for A, B and C give [B, C, A].
                _VisibleColumnsList.Add(col.Order, _ColKey);
            }

            string[] _VisibleColumns = new string[_VisibleColumnsList.Values.Count];
            _VisibleColumnsList.Values.CopyTo(_VisibleColumns, 0);

            return _VisibleColumns;
        }

        /// <summary>
        /// Finds the column under the last mouse position. It looks first in the header, then in
        /// the body, and a hit in the body replaces a header hit. It returns null when the point is
        /// on neither, or when the key is no longer a column.
        /// </summary>
        private iGCol GetContextMenuColumn()
        {
            Point _MouseLocation = new Point(this.CustomIGrid.MouseLocation.X, this.CustomIGrid.MouseLocation.Y);
            string _ColKey = null;
            if (this.CustomIGrid.Header.Cells.FromPoint(_MouseLocation.X, _MouseLocation.Y) != null)
            {
                _ColKey = this.CustomIGrid.Header.Cells.FromPoint(_MouseLocation.X, _MouseLocation.Y).ColKey;
            }
            if (this.CustomIGrid.Cells.FromPoint(_MouseLocation.X, _MouseLocation.Y) != null)
            {
                _ColKey = this.CustomIGrid.Cells.FromPoint(_MouseLocation.X, _MouseLocation.Y).ColKey;
            }
            if (_ColKey != null)
            {
                if (this.CustomIGrid.Cols.KeyExists(_ColKey))
                {
                    return this.CustomIGrid.Cols[_ColKey];
                }
            }

            return null;
        }

        /// <summary>
        /// Always called on the UI thread, either directly or through BeginInvoke from
        /// LoadHistoricalData.
        /// </summary>
        private void HideLoadingImage()
        {
            this.CustomLoadingPanel.HideLoadingImage();
        }

        /// <summary>
        /// Restores the unsorted order. It keeps the selection, clears the rows and republishes the
        /// cached CurrentData. The rows therefore come back in the order the service returned them,
        /// and the company is reselected without a new fetch.
        /// </summary>
        private void ResetSorting()
        {
            try
            {
                if (String.IsNullOrEmpty(this.SelectedSymbol) && this.CustomIGrid.SelectedRows.Count > 0)
                {
                    this.SelectedSymbol = this.CustomIGrid.SelectedRows[0].Key;
                }
                else if (String.IsNullOrEmpty(this.SelectedSymbol) && this.CustomIGrid.SelectedCells.Count > 0)
                {
                    this.SelectedSymbol = this.CustomIGrid.SelectedCells[0].RowKey;
                }
                this.CustomIGrid.Rows.Clear();

                // PublishBulkRealTimeData also calls Sort. That raises BeforeContentsSorted again,
                // but HeaderClicked is already false by then, so it does not loop back here.
                this.PublishBulkRealTimeData(this.CurrentData);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #region IGrid Functions

        /// <summary>
        /// Colours each cell as it is drawn. Column colours from the properties take precedence
        /// over theme colours chosen by the column's catalogue category. Rows alternate between odd
        /// and even shades, and the signed ratio columns are tinted by sign.
        /// </summary>
        private void CustomIGrid_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                iGCell cell = this.CustomIGrid.Cells[e.RowIndex, e.ColIndex];
                // Cells tagged "SortIndex" in AuxValue keep the grid's own formatting and get none
                // of the colouring below.
                if (cell.AuxValue != null && (cell.AuxValue is string) && Common.ConversionUtils.ToString(cell.AuxValue) == "SortIndex")
                    return;

                // Striping uses the visible row index. For example, row 3 takes the odd colours
                // and row 4 the even ones, whatever company sits there after sorting.
                int currentRowIndex = e.RowIndex;//Order is same row index for BT
                e.BackColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
                e.ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

                // These defaults apply until a colour set is found. A column with neither custom
                // colours nor a catalogue entry keeps the plain default colours with no striping.
                TickerChartLive_Properties.clsMarketWatchColumnColor _Colors = this._Properties.ColumnsColors.ColumnDefaults(cell.ColKey);
                if (_Colors == null)
                {
                    AvailableColumnInfo availableColumnInfo = AvailableColumnsService.Instance.GetColumnInfo(cell.ColKey);
                    if (availableColumnInfo != null)
                    {
                        switch (availableColumnInfo.ThemeColor)
                        {
                            case ColumnColor.DefaultColor:
                                _Colors = new TickerChartLive_Properties.clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                                break;
                            case ColumnColor.UpColor:
                                _Colors = new TickerChartLive_Properties.clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                                break;
                            case ColumnColor.DownColor:
                                _Colors = new TickerChartLive_Properties.clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                                break;
                            case ColumnColor.PriceColor:
                                _Colors = new TickerChartLive_Properties.clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                                break;
                        }
                    }
                }

                if (_Colors != null)
                {
                    e.BackColor = currentRowIndex % 2 != 0 ? _Colors.Odd_BackColor : _Colors.Even_BackColor;
                    e.ForeColor = currentRowIndex % 2 != 0 ? _Colors.Odd_ForeColor : _Colors.Even_ForeColor;

                    // For these five columns the sign of the shown value decides the text colour.
                    // For example, "1.35" takes the up colour, "-0.8" the down colour, and "0" or
                    // any non-numeric text keeps the striped fore colour.
                    switch (cell.ColKey)
                    {
                        case "AverageBarsHeld":
                        case "CAR":
                        case "Expectancy":
                        case "PayoffRatio":
                        case "ProfitFactor":
                            {
                                string value = Common.ConversionUtils.ToString(cell.Value);
                                if (Common.ConversionUtils.IsNumeric(value))
                                {
                                    double d = Common.ConversionUtils.ToDouble(value);
                                    if (d > 0)
                                    {
                                        e.ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                                    }
                                    else if (d < 0)
                                    {
                                        e.ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Arrow keys move the current row, so listeners are told on key release. Other keys do not
        /// raise CompanyChanged.
        /// </summary>
        private void IGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                this.ChangedRow();
            }
        }

        /// <summary>
        /// Only a left click that lands on a cell counts as a selection change. Clicks on headers
        /// or empty space do not raise CompanyChanged.
        /// </summary>
        private void IGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left && this.CustomIGrid.Cells.FromPoint(e.X, e.Y) != null)
            {
                this.ChangedRow();
            }
        }

        /// <summary>
        /// Works with BeforeContentsSorted. A click on the column that is already sorted descending
        /// only sets HeaderClicked here, and the sort that follows the click is replaced by a
        /// return to the unsorted order.
        /// </summary>
        private void IGrid1_ColHdrClick(object sender, EvteRio.Windows.iGridLib.iGColHdrClickEventArgs e)
        {
            try
            {
                if (this.CustomIGrid.SortObject.Count > 0 && this.CustomIGrid.SortObject[0].ColIndex == e.ColIndex)
                {
                    if (this.CustomIGrid.SortObject[0].SortOrder == iGSortOrder.Descending)
                    {
                        this.HeaderClicked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// When HeaderClicked is set, it clears the flag first, then drops every sort key and
        /// rebuilds the rows through ResetSorting. Clearing the flag first keeps the Sort call
        /// inside ResetSorting from coming back into this branch.
        /// </summary>
        private void IGrid1_BeforeContentsSorted(object sender, EventArgs e)
        {
            try
            {
                if (this.HeaderClicked)
                {
                    this.HeaderClicked = false;
                    this.CustomIGrid.SortObject.Clear();
                    this.ResetSorting();
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// After any sort the view scrolls to the first row. An empty grid is skipped.
        /// </summary>
        private void IGrid1_AfterContentsSorted(object sender, EventArgs e)
        {
            try
            {
                if (this.CustomIGrid.Rows.Count > 0)
                {
                    this.CustomIGrid.Rows[0].EnsureVisible();
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// A resize of one row is applied to every row and stored in the properties. Heights below
        /// 10 are ignored, so the rows keep their previous height.
        /// </summary>
        private void IGrid1_RowHeightChanging(object sender, iGRowHeightEventArgs e)
        {
            try
            {
                if (e.Height >= 10)
                {
                    this._Properties.RowHeight = e.Height;
                    this.CustomIGrid.DefaultRow.Height = this._Properties.RowHeight;
                    foreach (iGRow row in this.CustomIGrid.Rows)
                        row.Height = this._Properties.RowHeight;
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Double-clicking a row divider puts every row back to height 21 and stores that height in
        /// the properties.
        /// </summary>
        private void IGrid1_RowDividerDoubleClick(object sender, iGRowDividerDoubleClickEventArgs e)
        {
            try
            {
                this._Properties.RowHeight = 21;
                this.CustomIGrid.DefaultRow.Height = this._Properties.RowHeight;
                foreach (iGRow row in this.CustomIGrid.Rows)
                    row.Height = this._Properties.RowHeight;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Reports the grid's current company. Nothing happens while CompanyChanged has no
        /// subscribers, so SelectedSymbol is not updated then either.
        /// </summary>
        private void ChangedRow()
        {
            try
            {
                if (this.StrategyBackTestingCompaniesCompanyChangedEvent != null)
                {
                    // A selected row is preferred over a selected cell. With neither, the method
                    // returns without raising the event and SelectedSymbol keeps its old value.
                    if (this.CustomIGrid.SelectedRows.Count > 0)
                    {
                        this.SelectedSymbol = this.CustomIGrid.SelectedRows[0].Key;
                    }
                    else if (this.CustomIGrid.SelectedCells.Count > 0)
                    {
                        this.SelectedSymbol = this.CustomIGrid.SelectedCells[0].RowKey;
                    }
                    else
                    {
                        return;
                    }

                    this.StrategyBackTestingCompaniesCompanyChangedEvent(this.SelectedSymbol, this.Interval, this.Period, this.SelectedStrategyIdentifier);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region IGrid Context Menu

        /// <summary>
        /// Builds the header menu. Its items later move back and forth with the "Advanced settings"
        /// submenu of the symbol menu, and the Opening handler rejects an invalid current column.
        /// </summary>
        private void BuildContextMenuColumn()
        {
            try
            {
                this.ContextMenuColumn = new FenvoVo.Menu.ContextMenu.InternalFlatContextMenu();
                this.ContextMenuColumn.Opening += ContextMenuColumn_Opening;
                this.ContextMenuColumn_AutoWidth = this.ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Auto-fit columns width", 66), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_ColumnsAutoResize, null, ContextMenuColumn_ColumnsAutoReSize_Click);
                this.ContextMenuColumn_EditColumnsItem = this.ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Show/hide columns", 35), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, ContextMenuSymbol_EditColumnsItem_Click);
                this.ContextMenuColumn_FreezeColumnSeparator = this.ContextMenuColumn.AddSeparator();
                this.ContextMenuColumn_FreezeColumnItem = this.ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Freeze Column", 37), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_FreezeColumnImage, null, ContextMenuColumn_FreezeColumnItem_Click);                
                this.ContextMenuColumn_RemoveColumnSeparator = this.ContextMenuColumn.AddSeparator();               
                this.ContextMenuColumn_RemoveColumnItem = this.ContextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Delete Column", 82), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null, ContextMenuColumn_RemoveColumnItem_Click);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The menu is cancelled when the current column index is past the last column, or when
        /// that column has no key.
        /// </summary>
        private void ContextMenuColumn_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.CustomIGrid.CurColIndex >= this.CustomIGrid.Cols.Count)
            {
                e.Cancel = true;
                return;
            }
            if (this.CustomIGrid.Cols[this.CustomIGrid.CurColIndex].Key == null)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Every column is resized to fit its content. The action is logged before the resize is
        /// tried, so it is logged even if the resize fails.
        /// </summary>
        private void ContextMenuColumn_ColumnsAutoReSize_Click(object sender, EventArgs e)
        {
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MarketWatch_ChangeColumnWidth, "");
            try
            {
                this.CustomIGrid.Cols.AutoWidth();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Freezes the columns up to and including the one under the mouse. For example,
        /// right-clicking the column at Order 2 stores and applies a frozen count of 3.
        /// </summary>
        private void ContextMenuColumn_FreezeColumnItem_Click(object sender, EventArgs e)
        {
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MarketWatch_FreezeColumn, "");
            try
            {
                iGCol _Col = this.GetContextMenuColumn();
                if (_Col != null)
                {
                    this._Properties.FreezeColumnIndex = _Col.Order + 1;
                    this.CustomIGrid.FrozenArea.ColCount = this._Properties.FreezeColumnIndex;
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Removes the grid's current column, not the one found by GetContextMenuColumn. If that
        /// column's Order equals the stored frozen count, the frozen count is set to 4 and applied.
        /// </summary>
        private void ContextMenuColumn_RemoveColumnItem_Click(object sender, EventArgs e)
        {
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MarketWatch_DeleteColumn, "");
            try
            {
                string _ColKey = this.CustomIGrid.Cols[this.CustomIGrid.CurColIndex].Key;
                int _Order = this.CustomIGrid.Cols[_ColKey].Order;
                if (_ColKey != null)
                {
                    this.CustomIGrid.Cols.RemoveAt(this.CustomIGrid.CurColIndex);
                    if (_Order == this._Properties.FreezeColumnIndex)
                    {
                        this._Properties.FreezeColumnIndex = 4;
                        this.CustomIGrid.FrozenArea.ColCount = this._Properties.FreezeColumnIndex;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Opens the properties dialog on its column tab. It works on a clone of the settings, so
        /// cancelling leaves the screen unchanged.
        /// </summary>
        private void ContextMenuSymbol_EditColumnsItem_Click(System.Object sender, System.EventArgs e)
        {
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MarketWatch_EditColumns, "");
            try
            {
                // Takes the on-screen column order first, so the dialog starts from what the user
                // sees rather than from the last saved list.
                this._Properties.VisibleColumns = this.GetPropertiesVisibleColumns();

                StrategyBackTestingCompaniesPropertiesDialog dialog = new StrategyBackTestingCompaniesPropertiesDialog((TickerChartLive_Properties.clsBackTesting_Screen_Companies_Properties)TickerChartLive_Properties.clsPropertiesReadWrite.CloneProperties(this._Properties));
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.CurrentTab = StrategyBackTestingCompaniesPropertiesDialog.tab_MarketPerformance_Global;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this._Properties = dialog.Properties;
                    // For "Current" the new settings are applied here and the report reloads. Any
                    // other choice saves them as the default and pushes them to every registered
                    // companies screen.
                    if (dialog.ApplyProperties == TickerChartLive_Properties.ApplyPropertiesTo.Current)
                    {
                        this.LoadDefault(this._Properties);
                    }
                    else
                    {
                        TickerChartLive_Properties.clsProperties properties = this._Properties;
                        TickerChartLive_Properties.clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
                        cls_StrategyBackTesting_Operation.Instance.NotifyCompaniesSubscribers(this._Properties);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Symbol Context Menu

        /// <summary>
        /// Builds the grid's body menu. It holds the company-performance submenu, add-to-watchlist,
        /// an "Advanced settings" holder that borrows the header menu's items, export, and the
        /// colour, back-testing and properties entries.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            try
            {
                this.ContextMenuSymbol = new ContextMenuSymbolControl(175, this);
                this.ContextMenuSymbol.Opening += this.ContextMenuSymbolOpening;
                // Attaching the menu to the grid means every right-click on the grid goes through
                // ContextMenuSymbolOpening, including clicks on the header.
                this.CustomIGrid.ContextMenuStrip = this.ContextMenuSymbol;

                this.ContextMenuSymbol_ViewInCompaniesPerformanceItem = this.ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("View company performance", 19), null, null, null);
                this.ContextMenuSymbol_ViewInNewWindowItem = this.ContextMenuSymbol_ViewInCompaniesPerformanceItem.AddMenuSubItem(TcTextTranslation.ArabizingFormText("In a New Window", 20), null, null, ContextMenuSymbol_ViewInCompaniesPerformanceItem_Click);
                this.ContextMenuSymbol_ViewInChartItem = this.ContextMenuSymbol_ViewInCompaniesPerformanceItem.AddMenuSubItem(TcTextTranslation.ArabizingFormText("Open Chart", 21), null, null, ContextMenuSymbol_ViewInChartItem_Click);

                this.ContextMenu_FolderItemsSeparator = this.ContextMenuSymbol.AddSeparator();
                this.ContextMenuSymbol.AddItem_AddCompanyToWatchlist(true, this);

                // Created with no handler and no items of its own.
                // MoveItemsFromColumnsMenuToSymbolMenu fills it with the header menu's items when
                // the body menu opens.
                this.ContextMenuSymbol_ColumnsSettingItem = this.ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Advanced settings", 87), null, null, null);
                this.ContextMenuSymbol_ColumnsSettingItem_Separator = this.ContextMenuSymbol.AddSeparator();

                this.ContextMenuSymbol.AddItem_ExportTo(false, true);

                this.ContextMenuSymbol_GridColorsItem = this.ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Global grid colors", 60), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage, null, ContextMenuSymbol_GridColorsItem_Click);
                this.ContextMenuSymbol_BackTestingSettingsItem = this.ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Strategy BackTesting Settings", 4), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_BackTestingPropertiesImage, null, Services.ApplicationsSharedMethods.TcAppSharedMethods.MBI_StrategyBackTesting_Settings);
                this.ContextMenuSymbol_PropertiesItem = this.ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Properties", 12), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, ContextMenuSymbol_PropertiesItem_Click);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Uses the grid's current row, not the full selection. An empty key raises nothing.
        /// </summary>
        private void ContextMenuSymbol_ViewInChartItem_Click(object sender, EventArgs e)
        {
            try
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.StrategyBackTestingCompanies_ShowChart, StrategyBackTestingDialog.Instance.GetActiveDockPanelName(), StrategyBackTestingDialog.Instance.GetDockPanelName(StrategyBackTestingDialog.Instance.DockPanel_Chart));

                string _Symbol = this.CustomIGrid.Rows[this.CustomIGrid.CurRowIndex].Key;
                if (String.IsNullOrEmpty(_Symbol) == false)
                {
                    if (this.ShowChartRequestedEvent != null)
                        this.ShowChartRequestedEvent(this.WatchListId, this.SectorId, _Symbol);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

		private void ContextMenuSymbol_ViewInCompaniesPerformanceItem_Click(object sender, EventArgs e)
		{
			try
			{
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.StrategyBackTestingCompanies_ShowChart, StrategyBackTestingDialog.Instance.GetActiveDockPanelName(), StrategyBackTestingDialog.Instance.GetDockPanelName(StrategyBackTestingDialog.Instance.DockPanel_CompanyPerformance));
				string _Symbol = this.CustomIGrid.Rows[this.CustomIGrid.CurRowIndex].Key;
				if (String.IsNullOrEmpty(_Symbol) == false)
				{
					if (this.ShowComanyPerformanceRequestedEvent != null)
						this.ShowComanyPerformanceRequestedEvent(this.WatchListId, this.SectorId, _Symbol);
				}
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);
			}
		}

        /// <summary>
        /// Chooses the menu for the spot clicked. Over a header row, the header menu is shown
        /// instead, with its items reclaimed from the symbol menu. Elsewhere, items for a single
        /// company are hidden when more than one row or cell is selected.
        /// </summary>
        private void ContextMenuSymbolOpening(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                iGHdrRowCollection rows = this.CustomIGrid.Header.Rows;
                // The body menu is cancelled after the header menu is shown, so only one menu
                // appears.
                if (rows.FromY(this.CustomIGrid.MouseLocation.Y) != null)
                {
                    this.MoveItemsFromSymbolMenuToColumnsMenu();
                    this.ContextMenuColumn.Show(this.CustomIGrid, this.CustomIGrid.MouseLocation);
                    e.Cancel = true;
                    return;
                }

                // More than one selected row, or more than one selected cell, counts as a multiple
                // selection. In that case only the items that do not need a single company stay
                // visible.
                bool _MultipleSelection = false;
                if (this.CustomIGrid.SelectedRows != null && this.CustomIGrid.SelectedRows.Count > 1)
                {
                    _MultipleSelection = true;
                }
                else if (this.CustomIGrid.SelectedCells != null && this.CustomIGrid.SelectedCells.Count > 1)
                {
                    _MultipleSelection = true;
                }

                // The company items also need at least one row, so an empty grid hides them.
                this.ContextMenuSymbol_ViewInCompaniesPerformanceItem.Visible = (!_MultipleSelection && this.CustomIGrid.Rows.Count > 0);
                this.ContextMenu_FolderItemsSeparator.Visible = (!_MultipleSelection && this.CustomIGrid.Rows.Count > 0);
                this.ContextMenuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = !_MultipleSelection;

                this.ContextMenuSymbol_PropertiesItem.Visible = !_MultipleSelection;
                this.ContextMenuSymbol_GridColorsItem.Visible = !_MultipleSelection;
                this.ContextMenuSymbol_BackTestingSettingsItem.Visible = !_MultipleSelection;
                this.ContextMenuSymbol_ColumnsSettingItem.Visible = !_MultipleSelection;
                this.ContextMenuSymbol_ColumnsSettingItem_Separator.Visible = !_MultipleSelection;

                // The watchlist list is refreshed each time, so the add-to-watchlist entries
                // reflect any watchlists created since the last opening.
                this.ContextMenuSymbol.LoadAvailableWatchlists();

                // Borrowed last, so the "Advanced settings" submenu holds the column items while
                // the body menu is open.
                this.MoveItemsFromColumnsMenuToSymbolMenu();
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// A ToolStripItem belongs to one collection at a time, so adding it to the header menu
        /// takes it out of the submenu. The copy into an array comes first, so the source
        /// collection is not changed while it is being walked. The move only happens when the
        /// header menu is empty.
        /// </summary>
        private void MoveItemsFromSymbolMenuToColumnsMenu()
        {
            try
            {
                if (this.ContextMenuColumn.MenuItems.Count == 0)
                {
                    var _Items = new ToolStripItem[this.ContextMenuSymbol_ColumnsSettingItem.MenuItems.Count()]; int _Counter = 0; foreach (ToolStripItem item in this.ContextMenuSymbol_ColumnsSettingItem.MenuItems.getDropDownItems()) _Items[_Counter++] = item;
                    this.ContextMenuColumn.MenuItems.AddRange(_Items);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The reverse move. It takes the header menu's items into the "Advanced settings" submenu,
        /// but only when the submenu is empty.
        /// </summary>
        private void MoveItemsFromColumnsMenuToSymbolMenu()
        {
            try
            {
                if (this.ContextMenuSymbol_ColumnsSettingItem.MenuItems.Count() == 0)
                {
                    var _Items = new ToolStripItem[this.ContextMenuColumn.MenuItems.Count]; int _Counter = 0; foreach (ToolStripItem item in this.ContextMenuColumn.MenuItems) _Items[_Counter++] = item;
                    this.ContextMenuSymbol_ColumnsSettingItem.MenuItems.AddRange(_Items);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void ContextMenuSymbol_GridColorsItem_Click(object sender, EventArgs e)
        {
            Services.ApplicationsSharedMethods.TcAppSharedMethods.OpenGridColorsPropertiesScreen();
        }        

        /// <summary>
        /// Works like the column editor, but opens the dialog on its default tab. OK with "Current"
        /// reloads this screen. Any other choice saves the settings as the default and notifies
        /// every companies subscriber.
        /// </summary>
        private void ContextMenuSymbol_PropertiesItem_Click(object sender, EventArgs e)
        {
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MarketWatch_EditProperties, "");
            try
            {
                this._Properties.VisibleColumns = this.GetPropertiesVisibleColumns();

                StrategyBackTestingCompaniesPropertiesDialog dialog = new StrategyBackTestingCompaniesPropertiesDialog((TickerChartLive_Properties.clsBackTesting_Screen_Companies_Properties)TickerChartLive_Properties.clsPropertiesReadWrite.CloneProperties(this._Properties));
                dialog.StartPosition = FormStartPosition.CenterParent;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this._Properties = dialog.Properties;
                    if (dialog.ApplyProperties == TickerChartLive_Properties.ApplyPropertiesTo.Current)
                    {
                        this.LoadDefault(this._Properties);
                    }
                    else
                    {
                        TickerChartLive_Properties.clsProperties properties = this._Properties;
                        TickerChartLive_Properties.clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
                        cls_StrategyBackTesting_Operation.Instance.NotifyCompaniesSubscribers(this._Properties);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Screen Functions

        public void PrintScreen()
        {
            this.PrintWindow();
        }

        public void PrintPreviewScreen()
        {
            this.PrintPreviewWindow();
        }

        /// <summary>
        /// Prints the grid in the Simple style. Print errors are logged, not raised to the caller.
        /// </summary>
        public override void PrintWindow()
        {
            try
            {
                this.iGPrintManager1.PrintingStyle = iGPrintingStyle.Simple;
                this.iGPrintManager1.Print(this.CustomIGrid);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        public override void PrintPreviewWindow()
        {
            try
            {
                this.iGPrintManager1.PrintingStyle = iGPrintingStyle.Simple;
                this.iGPrintManager1.PrintPreview(this.CustomIGrid);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        /// <summary>
        /// Auto-link updates, market-open resets and note updates are accepted and ignored by this
        /// screen.
        /// </summary>
        public void UpdateAutoLinkScreen(String symbol)
        {

        }

        /// <summary>
        /// Reset is a full reload through LoadReport, keeping the selected company when it is still
        /// present.
        /// </summary>
        public void Reset()
        {
            this.LoadReport();
        }

        public void OnMarketOpenReset(string marketAbrv)
        {

        }

        public void NotesUpdated(string symbol)
        {

        }

        /// <summary>
        /// No active symbol is reported, and GetCompanySymbol returns null too.
        /// </summary>
        public string GetActiveSymbol()
        {
            return null;
        }

        /// <summary>
        /// Returns a one-element list holding GetCompanySymbol's result, which is null here.
        /// </summary>
        public System.Collections.Generic.List<string> GetSelectedSymbols()
        {
            return new System.Collections.Generic.List<string> { GetCompanySymbol() };
        }

        public string GetCompanySymbol()
        {
            return null;
        }

        public string GetWatchListID()
        {
            return this.WatchListId;
        }

        public FenvoVo.CustomControls.CustomGridControl.CustomGrid GetGrid()
        {
            return this.CustomIGrid;
        }

        public void SelectWatchlist(string watchlistID)
        {

        }

        /// <summary>
        /// The screen takes no part in auto-linking.
        /// </summary>
        public TickerChartDocking.Docking.AutoLinkColor GetAutoLinkColor()
        {
            return TickerChartDocking.Docking.AutoLinkColor.AutoLinkNone;
        }

        public string GetCompanyPrice()
        {
            return null;
        }

        /// <summary>
        /// Disposes the designer container before the base class. Unsubscribing from the operation
        /// service happens separately, through the Disposed handler.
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
        /// Sets up the container and font scaling, and hooks Disposed so the screen leaves the
        /// subscriber list when it closes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "";
            this.Disposed += new System.EventHandler(this.OnDisposed);
        }
    
        /// <summary>
        /// Makes the grid and the loading panel, both filling the window, and wires the grid's
        /// events to the screen's handlers.
        /// </summary>
        private void InitDesigner()
        {
            CustomLoadingPanel = new FenvoVo.CustomControls.CustomLoadingPanel();
            CustomIGrid = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
            // The handlers are attached before BeginInit. The events the screen relies on for
            // selection, sorting and row height are therefore live from the moment the grid
            // exists.
            CustomIGrid.CellDynamicFormatting += CustomIGrid_CellDynamicFormatting;
            CustomIGrid.KeyUp += IGrid1_KeyUp;
            CustomIGrid.MouseDown += IGrid1_MouseDown;
            CustomIGrid.ColHdrClick += IGrid1_ColHdrClick;
            CustomIGrid.BeforeContentsSorted += IGrid1_BeforeContentsSorted;
            CustomIGrid.AfterContentsSorted += IGrid1_AfterContentsSorted;
            CustomIGrid.RowHeightChanging += IGrid1_RowHeightChanging;
            CustomIGrid.RowDividerDoubleClick += IGrid1_RowDividerDoubleClick;

            ((System.ComponentModel.ISupportInitialize)CustomIGrid).BeginInit();
            // Layout stays suspended while both controls are configured and added, and
            // ResumeLayout lays them out once at the end.
            SuspendLayout();

            CustomLoadingPanel.Location = new Point(0, 0);
            CustomLoadingPanel.Dock = DockStyle.Fill;

            CustomIGrid.Dock = DockStyle.Fill;
            CustomIGrid.Location = new Point(0, 0);
            CustomIGrid.Name = "CustomIGrid";
            CustomIGrid.RowHeader.Visible = true;
            CustomIGrid.RowHeader.Width = 19;
            CustomIGrid.SelectionMode = iGSelectionMode.MultiExtended;
            CustomIGrid.ShowHorizontalGridlines = true;
            CustomIGrid.Size = new Size(1020, 750);
            CustomIGrid.TabIndex = 0;

            ((System.ComponentModel.ISupportInitialize)CustomIGrid).EndInit();

            // The back colour comes from the theme that is active when the screen is built.
            BackColor = Main.CurrentTheme.ChildForm_BackColor;
            Controls.Add(CustomLoadingPanel);
            Controls.Add(CustomIGrid);
            ResumeLayout();
        }
    }
}
