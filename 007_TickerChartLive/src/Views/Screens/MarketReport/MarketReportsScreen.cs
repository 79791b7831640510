/*
 * Shows a dockable report that ranks the symbols of one watchlist as top movers, losers, volume,
 * value or trades over a chosen interval, and keeps that ranking live from streamed quotes and
 * market summaries. The toolbar picks the report type, interval and level, and each choice goes
 * through LoadReport, which resets the visible columns, the sort order and the captions, then
 * calls SetWatchList to clear cached data, seed per-market trade times, request summary snapshots
 * and resubscribe to quotes. Each quote update is merged into a per-symbol cache entry.
 * UpdateSymbolOnGrid then adds, refreshes or removes that symbol's row according to
 * IsPassCondition and caps the row count at the level. A market summary whose time falls into a
 * new interval cycle rebuilds the grid from the cache. The constructor's order matters, because
 * the grid, the sorter and the strategy maps must exist before the first quote arrives.
 */
using System;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive_Properties;
using FenvoVo.AutoHideToolbar;
using FenvoVo.Menu.Toolbar;
using TickerChartLive.Services.MarketReports;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using Common;
using Common.Market;
using Common.SessionTradingHours;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartDocking.Docking;
using TickerChartLive_Properties.Properties;
using TickerChartLive.Services.Grid;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using TickerChartLive.Views.Controls.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using EvteRio.Windows.iGridLib.Printing;
using ObtaRia;
using TickerChartLive.Views.Dialogs.MarketReports;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Views.Controls.Watchlist;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Highlight;
using TickerChartLive.Services.MarketSummary;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Screens.MarketReport
{
	public class MarketReportsScreen : TCDockContent, IWatchlistSubscriber, IScreen, IContextMenuInfo, IQuotesSubscriber, IMarketSummarySubscriber
	{
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Each of these seven maps turns an interval into the caption of a generated strategy for
        /// one measure. LoadReportStrategies fills them. For every interval except OneDay,
        /// PushQuotes and QuoteRealTimeColumns use that caption as the quote field name. For
        /// example, FiveMinute in the volume map holds "TopVolume " followed by the five-minute
        /// interval's Name.
        /// </summary>
        private Dictionary<TechnicalStrategyInterval.Intervals, string> _ReportLastPriceColumnKeysDic = new Dictionary<TechnicalStrategyInterval.Intervals, string>();
        private Dictionary<TechnicalStrategyInterval.Intervals, string> _ReportChangePointColumnKeysDic = new Dictionary<TechnicalStrategyInterval.Intervals, string>();
        private Dictionary<TechnicalStrategyInterval.Intervals, string> _ReportChangePercentColumnKeysDic = new Dictionary<TechnicalStrategyInterval.Intervals, string>();
        private Dictionary<TechnicalStrategyInterval.Intervals, string> _ReportVolumeColumnKeysDic = new Dictionary<TechnicalStrategyInterval.Intervals, string>();
        private Dictionary<TechnicalStrategyInterval.Intervals, string> _ReportValueColumnKeysDic = new Dictionary<TechnicalStrategyInterval.Intervals, string>();
        private Dictionary<TechnicalStrategyInterval.Intervals, string> _ReportTradesColumnKeysDic = new Dictionary<TechnicalStrategyInterval.Intervals, string>();
        private Dictionary<TechnicalStrategyInterval.Intervals, string> _ReportTimeColumnKeysDic = new Dictionary<TechnicalStrategyInterval.Intervals, string>();

		// The quote filter id of this screen's subscription.
		private const string MODULE_ID = "MarketReportsScreen";

		/// <summary>
		/// Holds the live report settings. The constructor reads them from the saved defaults, and
		/// SetProperties replaces them wholesale. Most members read this field without a null
		/// check; DoResize is the only one that tests for null.
		/// </summary>
		protected clsMarketReportProperties _Properties = null;
		/// <summary>
		/// Reorders the grid as cells change. PopulateData hands it each changed cell together with
		/// its previous text, and LoadReport sets its single sort key.
		/// </summary>
		protected RealtimeSorter _GridSorter;

		#region UI Controls and Variables

		private CustomAutoHideToolbar ToolbarAutoHide;
		private CustomGridContainerControl GridContainer;
		private WatchlistsFlatAutoHideToolbarItemControl MBI_Market;
		private FlatAutoHideToolbarItem MBI_ReportType;
		private FlatAutoHideToolbarItem MBI_ReportPeriod;
		private FlatAutoHideToolbarItem MBI_Levels;
		/// <summary>
		/// Hidden together with the watchlist picker by AfterFillMarkets when fewer than two
		/// watchlists are listed.
		/// </summary>
		private FlatAutoHideToolbarSeprator MBI_Market_separator = new FlatAutoHideToolbarSeprator();

		#endregion

		#region Private Members

		/// <summary>
		/// Static, so every open report screen shares one table of generated strategies keyed by
		/// caption. Each constructor clears and rebuilds it through LoadReportStrategies, and the
		/// static lookup methods below read it.
		/// </summary>
		protected static Dictionary<string, TechnicalStrategyInfo> _AllReportStartegies = new Dictionary<string, TechnicalStrategyInfo>();
		private Common.AsyncWorker.clsRequestInfo _CompanyPastIntradaySnapshotRequestInfo;
		/// <summary>
		/// Keyed by market abbreviation. Each value is the start of the latest interval cycle
		/// reported by that market's summary. SetWatchList seeds every market with a default
		/// DateTime, and a symbol is shown only when its own cycle-aligned trade time equals this
		/// value.
		/// </summary>
		private Dictionary<string, DateTime> _LastTradeDateTime = new Dictionary<string, DateTime>();
		/// <summary>
		/// Fixes the order in which PopulateData writes the six report cells of a row, so the
		/// last-price cell, which drives highlighting, is always handled first.
		/// </summary>
		private static List<string> _OrderedUpdateColumns = new List<string> { Market_Report_LastPriceColumn.COLUMN_KEY, Market_Report_ChangePointColumn.COLUMN_KEY, Market_Report_ChangePercentColumn.COLUMN_KEY, Market_Report_VOLColumn.COLUMN_KEY, Market_Report_ValueColumn.COLUMN_KEY, Market_Report_TradesColumn.COLUMN_KEY };
		/// <summary>
		/// Caches the latest streamed fields per symbol. Entries stay here even while their row is
		/// hidden or trimmed, so that a summary-driven rebuild can bring rows back without waiting
		/// for new quotes.
		/// </summary>
		private Dictionary<string, ExGridRowInfo> _MarketReportData = new Dictionary<string, ExGridRowInfo>();

		#endregion
        /// <summary>
        /// Drives both PrintWindow and PrintPreviewWindow; each of them sets the grid printing
        /// style before use.
        /// </summary>
        private EvteRio.Windows.iGridLib.Printing.iGPrintManager iGPrintManager1 = new EvteRio.Windows.iGridLib.Printing.iGPrintManager();
        protected ContextMenuSymbolControl _ContextMenuSymbol = null;
        private FlatContextMenuSubItem _ContextMenuSymbol_ColumnsAutoFill;
        private FlatContextMenuSubItem _ContextMenuSymbol_ColumnsSummary;
        protected FlatContextMenuSubItem _ContextMenuSymbol_Properties;
        private FlatMenuStripSeparator _ContextMenuSymbol_ColumnsAutoFill_Separator;
        private FlatMenuStripSeparator _ContextMenuSymbol_ColumnsSummary_Separator;

        #region Dispose & InitializeComponent

        /// <summary>
        /// Disposes only the designer container. Unsubscribing from the watchlist, quote and
        /// summary services happens in the Disposed handler that InitializeComponent wires up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only form-level basics. The toolbar and the grid are built separately in
        /// InitDesigner, and the Disposed hookup here is what ends the service subscriptions when
        /// the screen closes.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MDI_Child_MarketReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Disposed += new System.EventHandler(this.MDI_Child_MarketReport_Disposed);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 309);
            this.Name = "MDI_Child_MarketReport";
            this.ShowInTaskbar = false;
            this.Text = "Market_Reports";
            this.ResumeLayout(false);

        } 
        #endregion

        #region Public Properties
        /// <summary>
        /// This value is also what the open-screen limit, the open-permission check in CloneScreen
        /// and the docking service use to count screens of this kind.
        /// </summary>
        public override ScreenType Type { get { return ScreenType.MarketMovers; } }
        public override Size DefaultSize { get { return new Size(535, 450); } }

		public override string GetWatchlistID()
		{
			return null;
		}
        /// <summary>
        /// If one of the specifc features is unauthorized, this function will return false
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                // The checks run in order: the screen feature itself, then the interval feature
                // only when the interval is not OneDay, then the limit on open screens of this
                // type. For example, a FiveMinute report fails when MarketMovers_Intervals is
                // unauthorized, even though the screen feature is allowed.
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.MarketReportsScreen))
                {
                    return false;
                }
                if (_Properties.Interval != TechnicalStrategyInterval.Intervals.OneDay && !AuthorizationService.Instance.IsAuthorized(FeatureType.MarketMovers_Intervals))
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
        protected override string GetPersistString()
        {
            // The persist string joins the runtime type name and WindowGUID with character 3 as a
            // separator. base.GetType() still returns the runtime type, so a derived screen
            // persists its own type name.
            return base.GetType() + ((char)3).ToString() + WindowGUID;
        }
        private string GetWatchlistName()
        {
            // Returns an empty name while the picker has not been built yet, which keeps the
            // default title format from failing.
            if (MBI_Market != null)
            {
                return MBI_Market.ItemText;
            }
            return "";
        }

        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            CompanyWindowTitleInfo titleInfo = new CompanyWindowTitleInfo();
            titleInfo.Title = new WindowTitleTextItem(CustomTitle);
            // When no custom title is set, the title is built as report type, watchlist and
            // period. For example, a watchlist captioned X with Top Movers over 1 Day gives "Top
            // Movers: X / 1 Day", since the format puts argument 1 first.
            if (String.IsNullOrEmpty(titleInfo.Title.Text))
            {
                titleInfo.Title = new WindowTitleTextItem(String.Format("{1}: {0} / {2}", GetWatchlistName(), MBI_ReportType.ItemText, MBI_ReportPeriod.ItemText));
            }

            return titleInfo;
        }

        /// <summary>
        /// The getter first writes the live UI state into _Properties. The setter casts through
        /// object, so any properties object that is not a clsMarketReportProperties throws
        /// InvalidCastException.
        /// </summary>
        public clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((clsMarketReportProperties)(object)value); }
        }

        /// <summary>
        /// Writes the window id, title, tab settings, grid layout text, selected watchlist,
        /// auto-link and column-summary state into the same _Properties instance and returns that
        /// instance itself. CloneScreen therefore clones the result before handing it to another
        /// screen.
        /// </summary>
        private clsMarketReportProperties GetProperties()
        {
            _Properties.WindowGUID = WindowGUID;
            _Properties.Title = CustomTitle;
            GetTabProperties(_Properties);
            _Properties.IGridLayout = CustomIGrid1.LayoutObject.Text;
            _Properties.WatchlistID = ConversionUtils.ToString(MBI_Market.Tag);
            _Properties.AutoLink = AutoLink;
            _Properties.ShowColumnsSummary = _ContextMenuSymbol_ColumnsSummary.Checked;
            //Sync context menu ColumnsSummary checked 
            _ContextMenuSymbol_ColumnsSummary.Checked = _Properties.ShowColumnsSummary;
            _Properties.ColumnsSummaryProperties = GridContainer.ColumnsSummary.Properties;
            return _Properties;
        }
        /// <summary>
        /// The grid layout text is applied both before and after LoadReport. LoadReport re-runs
        /// UpdateVisibleColumnsOnGrid and DoResize, which change column visibility and widths, and
        /// the second assignment puts the saved layout back over them.
        /// </summary>
        private void SetProperties(clsMarketReportProperties properties)
        {
            _Properties = properties;
            CustomTitle = _Properties.Title;
            SetTabProperties(_Properties);
            CustomIGrid1.LayoutObject.Text = _Properties.IGridLayout;
            AutoLink = _Properties.AutoLink;
            LoadReport(_Properties, true);
            CustomIGrid1.LayoutObject.Text = _Properties.IGridLayout;
            // ChangeColumnsSummaryVisibility toggles the summary, and the event it raises flips
            // the menu check. It is therefore called only when the saved flag asks for a visible
            // summary.
            if (_Properties.ShowColumnsSummary)
            {
                GridContainer.ChangeColumnsSummaryVisibility();
            }
        }

        /// <summary>
        /// Takes only the column settings, interval and level from the argument, and the
        /// column-summary values at the end. The report type, watchlist and other fields keep their
        /// current _Properties values. needInitGrid is false only on the properties-dialog path,
        /// where column visibility is left as it is.
        /// </summary>
        private void LoadReport(clsMarketReportProperties properties, bool needInitGrid)
        {
            _Properties.ColumnsSettings = properties.ColumnsSettings;
            _Properties.Interval = properties.Interval;
            _Properties.Level = properties.Level;
            if (needInitGrid)
            {
                UpdateVisibleColumnsOnGrid();
            }
            // The sort is reset to exactly one key chosen by report type. For example, TopLosers
            // sorts change percent ascending so the most negative moves come first, and TopVolume
            // sorts volume descending. UpdateSymbolOnGrid trims the last rows, so with this order
            // the lowest-ranked rows are the ones dropped at the level cap.
            _GridSorter.SortGrid.SortObject.Clear();
            if (_Properties.ReportType == MarketReport_Type.TopMovers)
            {
                _GridSorter.SortGrid.SortObject.Add(Market_Report_ChangePercentColumn.COLUMN_KEY);
                _GridSorter.SortGrid.SortObject[0].SortOrder = iGSortOrder.Descending;
            }
            else if (_Properties.ReportType == MarketReport_Type.TopLosers)
            {
                _GridSorter.SortGrid.SortObject.Add(Market_Report_ChangePercentColumn.COLUMN_KEY);
                _GridSorter.SortGrid.SortObject[0].SortOrder = iGSortOrder.Ascending;
            }
            else if (_Properties.ReportType == MarketReport_Type.NoTrade)
            {
                _GridSorter.SortGrid.SortObject.Add(Market_Report_ChangePercentColumn.COLUMN_KEY);
                _GridSorter.SortGrid.SortObject[0].SortOrder = iGSortOrder.Ascending;
            }
            else if (_Properties.ReportType == MarketReport_Type.TopVolume)
            {
                _GridSorter.SortGrid.SortObject.Add(Market_Report_VOLColumn.COLUMN_KEY);
                _GridSorter.SortGrid.SortObject[0].SortOrder = iGSortOrder.Descending;
            }
            else if (_Properties.ReportType == MarketReport_Type.TopValue)
            {
                _GridSorter.SortGrid.SortObject.Add(Market_Report_ValueColumn.COLUMN_KEY);
                _GridSorter.SortGrid.SortObject[0].SortOrder = iGSortOrder.Descending;
            }
            else if (_Properties.ReportType == MarketReport_Type.TopTrades)
            {
                _GridSorter.SortGrid.SortObject.Add(Market_Report_TradesColumn.COLUMN_KEY);
                _GridSorter.SortGrid.SortObject[0].SortOrder = iGSortOrder.Descending;
            }
            MBI_ReportType.ItemText = GetReportTypeCaption(_Properties.ReportType);
            MBI_ReportPeriod.ItemText = GetReportPeriodCaption(_Properties.Interval);
            MBI_Levels.ItemText = GetLevelCaption(ConversionUtils.ToString(_Properties.Level));
            // ResetScreen goes through SetWatchList, which empties the grid and the cache and
            // resubscribes. Any report change therefore discards shown data and refills from fresh
            // quotes and summary snapshots.
            ResetScreen();
            UpdateWindowTitle();
            // These run after ResetScreen because SetWatchList pushes the old
            // _Properties.ColumnsSummaryProperties into the container. The final line then
            // overrides that with the incoming settings.
            _Properties.ShowColumnsSummary = properties.ShowColumnsSummary;
            _Properties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
            GridContainer.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;
        }

        /// <summary>
        /// Setting the type reloads the whole report with column re-initialisation, which clears
        /// all rows and cached data.
        /// </summary>
        public MarketReport_Type MarketReportType
        {
            get
            {
                return _Properties.ReportType;
            }
            set
            {
                _Properties.ReportType = value;
                LoadReport(_Properties, true);
            }
        }

		/// <summary>
		/// PushQuotes, FixTradeDateTimeCycle and QuoteRealTimeColumns read this value on every
		/// update. Setting it reloads the report, so the field mappings and the subscription switch
		/// together.
		/// </summary>
		public TechnicalStrategyInterval.Intervals MarketReportInterval
		{
			get
			{
				return _Properties.Interval;
			}
			set
			{
				_Properties.Interval = value;
				LoadReport(_Properties, true);
			}
		}

		/// <summary>
		/// Valid only after InitDesigner has created GridContainer. Every grid access in the
		/// constructor therefore follows InitDesigner.
		/// </summary>
		private CustomGrid CustomIGrid1
		{
			get
			{
				return GridContainer.MainGrid;
			}
		}

		#endregion

		#region Construction & Loading

		public MarketReportsScreen()
		{
			//Has to be called Before ANY method
			InitializeComponent();

			/*********************** Custom Code ***************************/

			// ---- Design Initializer ----//
			InitDesigner();

			// ---- Properties ------------//
			_Properties = (clsMarketReportProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsMarketReportProperties));

			_LastTradeDateTime = new Dictionary<string, DateTime>();

			// ---- Watchlists ------------//
			WatchlistsService.Instance.RegisterSubscriber(this);

			// ---- RTL -------------------//
			SetControlsDirection();

			// ---- Text Translation
			SetControlsText();

			// ---- Controls Initializer -//
			InitFlatToolbar();

			Toolbar = ToolbarAutoHide;

			// ------- Grid Sorter ---------//
			_GridSorter = new iGridSorter(CustomIGrid1);

			//create context menu 
			BuildContextMenuSymbol();

			// ------- Load Watchlists ---------//
			if (MBI_Market.MenuItems.Count > 0)
			{
				// Only when at least one watchlist is listed is the default watchlist id used;
				// otherwise the id from the saved defaults stays. The constructor never calls
				// LoadReport, so columns stay hidden and no data loads until Properties is
				// assigned.
				_Properties.WatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();
			}

			// ------- Report Strategies -------//
			LoadReportStrategies();

			// ---------- Grid Init -----------//
			InitGrid();

			// ------- Subscribe Update --------//
			QuotesTopicService.Instance.RegisterSubscriber(this);

			// Registration comes last so that the grid, the sorter and the strategy maps all exist
			// before the services can deliver the first update.
			MarketSummaryTopicService.Instance.RegisterSubscriber(this);
		}
		 
        /// <summary>
        /// Creates the toolbar and the grid container, then configures the container's main grid
        /// between BeginInit and EndInit. CustomIGrid1 reads GridContainer, so the container must
        /// be constructed before the first grid access.
        /// </summary>
        private void InitDesigner()
        {
            ToolbarAutoHide = new CustomAutoHideToolbar();
            GridContainer = new TickerChartLive.Views.Controls.CustomGridContainer.CustomGridContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolbarAutoHide
            // 
            this.ToolbarAutoHide.Dock = System.Windows.Forms.DockStyle.Top;
            this.ToolbarAutoHide.Location = new System.Drawing.Point(0, 0);
            this.ToolbarAutoHide.Name = "ToolbarAutoHide";
            this.ToolbarAutoHide.Padding = new System.Windows.Forms.Padding(5);
            this.ToolbarAutoHide.Size = new System.Drawing.Size(576, 30);
            this.ToolbarAutoHide.TabStop = true;

            this.GridContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            // Clicking a summary cell's settings opens the properties dialog directly on the
            // columns-summary tab, positioned at that row and column.
            this.GridContainer.ColumnsSummary.SummaryCellSettingsOnClick += new TickerChartLive.Views.Controls.ColumnsSummary.ColumnsSummaryControl.SummmayCellSettingsEventHandler(ColumnsSummaryCellSettings_Click);
            this.GridContainer.ColumnsSummaryVisibilityChanged += new TickerChartLive.Views.Controls.CustomGridContainer.CustomGridContainerControl.ColumnsSummaryVisibilityChangedEventHandler(this.CustomGridContainerColumnsSummaryVisibilityChanged);
            // 
            // CustomIGrid1
            // 
            this.CustomIGrid1.ColDividerDoubleClick += new iGColDividerDoubleClickEventHandler(this.CustomIGrid1_ColDividerDoubleClick);
            this.CustomIGrid1.ColWidthChanging += new iGColWidthEventHandler(this.CustomIGrid1_ColWidthChanging);
            this.CustomIGrid1.Resize += new System.EventHandler(this.CustomIGrid1_Resize);
            this.CustomIGrid1.CellDynamicFormatting += new EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventHandler(this.IGrid1_CellDynamicFormatting);
            this.CustomIGrid1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CustomIGrid1_KeyUp);
            this.CustomIGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CustomIGrid1_MouseDown);
            this.CustomIGrid1.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.DefaultSolid;
            this.CustomIGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomIGrid1.Grid_Selection_ForeColor = System.Drawing.Color.Empty;
            this.CustomIGrid1.Header.Height = 25;
            this.CustomIGrid1.HotTracking = false;
            this.CustomIGrid1.LayoutObject.Flags = (((EvteRio.Windows.iGridLib.iGLayoutFlags.TextVisible | EvteRio.Windows.iGridLib.iGLayoutFlags.LayoutBorderVisible)
                        | EvteRio.Windows.iGridLib.iGLayoutFlags.ResizeEnabled)
                        | EvteRio.Windows.iGridLib.iGLayoutFlags.MenuEnabled);
            this.CustomIGrid1.Location = new System.Drawing.Point(0, 30);
            this.CustomIGrid1.Name = "CustomIGrid1";
            this.CustomIGrid1.PageCapacity = 300; //needed to load more data in column summary
            this.CustomIGrid1.SelCellsForeColor = System.Drawing.Color.Empty; //not draw text insdie cell with selected color font
            this.CustomIGrid1.SelCellsForeColorNoFocus = System.Drawing.Color.Empty; //not draw text insdie cell with selected color font
            // Multi-extended selection lets GetSelectedSymbols and the context menu act on several
            // rows at once.
            this.CustomIGrid1.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
            this.CustomIGrid1.ShowHorizontalGridlines = true;
            this.CustomIGrid1.ShowVerticalGridlines = true;
            this.CustomIGrid1.SingleClickEdit = true;
            this.CustomIGrid1.Size = new System.Drawing.Size(576, 279);
            // 
            // MarketReportsScreen
            // 
            this.Controls.Add(this.GridContainer);
            // WinForms docks controls in reverse z-order and the control added last is docked
            // first. The toolbar therefore takes the top strip, and the container fills what
            // remains.
            this.Controls.Add(this.ToolbarAutoHide);
            ((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).EndInit();
            this.ResumeLayout(false);
        }

        private void SetControlsDirection()
        {
            // Layout direction is changed only for Arabic; in every other case the inherited
            // direction is left as is.
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            Text = TcTextTranslation.ArabizingFormText("MarketReports", 2);
        }

        /// <summary>
        /// Forwards a summary-cell settings click to the properties dialog, opened on the
        /// columns-summary tab.
        /// </summary>
        private void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
        {
            OpenMarketReportPropertiesScreen(GridOptions_ColumnsSummary_Control.ID, rowIndex, colKey);
        }

        private void CustomGridContainerColumnsSummaryVisibilityChanged()
        {
            // Flips the check instead of reading the container's state. The menu stays in step
            // only if each visibility change raises this event exactly once.
            _ContextMenuSymbol_ColumnsSummary.Checked = !_ContextMenuSymbol_ColumnsSummary.Checked;
        }

        private void InitFlatToolbar()
        {

            if (GlobalFlags.IsArabic)
            {
                ToolbarAutoHide.RightToLeft = RightToLeft.Yes;
            }

            // Each sub-item added below stores its enum value or level string in Tag, and the
            // matching SelectedValueChanged handler casts Tag back to read the choice.
            MBI_Market = new WatchlistsFlatAutoHideToolbarItemControl(this);
            MBI_Market.WatchlistSelected += new WatchlistsFlatAutoHideToolbarItemControl.DelegateMarketClicked(HandleWatchlistSelected);
            MBI_Market.AfterFilWatchlists += new EventHandler(AfterFillMarkets);
            //watchlist
            ToolbarAutoHide.Controls.Add(MBI_Market);
            ToolbarAutoHide.Controls.Add(MBI_Market_separator);
            //MarketReportType_Item
            MBI_ReportType = new FlatAutoHideToolbarItem();
            MBI_ReportType.ItemText = "";
            MBI_ReportType.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            MBI_ReportType.ItemFont = Main.CurrentTheme.NormalFont;
            MBI_ReportType.ItemImage = Main.CurrentTheme.MarketMovers_Movers_Image;
            if (GlobalFlags.IsArabic)
            {
                MBI_ReportType.RightToLeft = RightToLeft.Yes;
            }
            ToolbarAutoHide.Controls.Add(MBI_ReportType);
            // No sub-item is added for NoTrade, so that report type can only come from saved
            // properties. Its caption in GetReportTypeCaption is empty.
            MBI_ReportType.AddSubItem(TcTextTranslation.ArabizingFormText("TopMovers", 4), MarketReport_Type.TopMovers, new EventHandler(ReportType_MBI_SelectedValueChanged));
            MBI_ReportType.AddSubItem(TcTextTranslation.ArabizingFormText("TopLosers", 5), MarketReport_Type.TopLosers, new EventHandler(ReportType_MBI_SelectedValueChanged));
            MBI_ReportType.AddSubItem(TcTextTranslation.ArabizingFormText("TopVolume", 6), MarketReport_Type.TopVolume, new EventHandler(ReportType_MBI_SelectedValueChanged));
            MBI_ReportType.AddSubItem(TcTextTranslation.ArabizingFormText("TopValue", 7), MarketReport_Type.TopValue, new EventHandler(ReportType_MBI_SelectedValueChanged));
            MBI_ReportType.AddSubItem(TcTextTranslation.ArabizingFormText("TopTrades", 8), MarketReport_Type.TopTrades, new EventHandler(ReportType_MBI_SelectedValueChanged));
            ToolbarAutoHide.Controls.Add(new FlatAutoHideToolbarSeprator());
            //reportPeriod Type_Item
            MBI_ReportPeriod = new FlatAutoHideToolbarItem();
            MBI_ReportPeriod.ItemText = "";
            MBI_ReportPeriod.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            MBI_ReportPeriod.ItemFont = Main.CurrentTheme.NormalFont;
            MBI_ReportPeriod.ItemImage = Main.CurrentTheme.TechnicalStrategyReports_Interval;
            if (GlobalFlags.IsArabic)
            {
                MBI_ReportPeriod.RightToLeft = RightToLeft.Yes;
            }
            ToolbarAutoHide.Controls.Add(MBI_ReportPeriod);

            // Every interval other than OneDay is tagged with the intervals feature.
            // ReportInterval_MBI_SelectedValueChanged also rechecks authorization before
            // switching.
            MBI_ReportPeriod.AddSubItem(TcTextTranslation.ArabizingFormText("1 Minute", 9), TechnicalStrategyInterval.Intervals.OneMinute, new EventHandler(ReportInterval_MBI_SelectedValueChanged)).FeatureType = FeatureType.MarketMovers_Intervals;
            MBI_ReportPeriod.AddSubItem(TcTextTranslation.ArabizingFormText("5 Minutes", 10), TechnicalStrategyInterval.Intervals.FiveMinute, new EventHandler(ReportInterval_MBI_SelectedValueChanged)).FeatureType = FeatureType.MarketMovers_Intervals;
            MBI_ReportPeriod.AddSubItem(TcTextTranslation.ArabizingFormText("15 Minutes", 11), TechnicalStrategyInterval.Intervals.FifteenMinutes, new EventHandler(ReportInterval_MBI_SelectedValueChanged)).FeatureType = FeatureType.MarketMovers_Intervals;
            MBI_ReportPeriod.AddSubItem(TcTextTranslation.ArabizingFormText("30 Minutes", 12), TechnicalStrategyInterval.Intervals.ThirtyMinutes, new EventHandler(ReportInterval_MBI_SelectedValueChanged)).FeatureType = FeatureType.MarketMovers_Intervals;
            MBI_ReportPeriod.AddSubItem(TcTextTranslation.ArabizingFormText("60 Minutes", 13), TechnicalStrategyInterval.Intervals.SixtyMinutes, new EventHandler(ReportInterval_MBI_SelectedValueChanged)).FeatureType = FeatureType.MarketMovers_Intervals;
            MBI_ReportPeriod.AddSubItem(TcTextTranslation.ArabizingFormText("4 Hours", 17), TechnicalStrategyInterval.Intervals.FourHours, new EventHandler(ReportInterval_MBI_SelectedValueChanged)).FeatureType = FeatureType.MarketMovers_Intervals;
            MBI_ReportPeriod.AddSeparator();
            // OneDay carries no feature tag and is the one interval that never needs the intervals
            // permission, matching the checks in IsScreenSpecificFeaturesAreAuthorized.
            MBI_ReportPeriod.AddSubItem(TcTextTranslation.ArabizingFormText("1 Day", 14), TechnicalStrategyInterval.Intervals.OneDay, new EventHandler(ReportInterval_MBI_SelectedValueChanged));
            MBI_ReportPeriod.AddSubItem(TcTextTranslation.ArabizingFormText("1 Week", 15), TechnicalStrategyInterval.Intervals.OneWeek, new EventHandler(ReportInterval_MBI_SelectedValueChanged)).FeatureType = FeatureType.MarketMovers_Intervals;
            MBI_ReportPeriod.AddSubItem(TcTextTranslation.ArabizingFormText("1 Month", 16), TechnicalStrategyInterval.Intervals.OneMonth, new EventHandler(ReportInterval_MBI_SelectedValueChanged)).FeatureType = FeatureType.MarketMovers_Intervals;
            ToolbarAutoHide.Controls.Add(new FlatAutoHideToolbarSeprator());
            //Report_Levels
            MBI_Levels = new FlatAutoHideToolbarItem();
            MBI_Levels.ItemText = "";
            MBI_Levels.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            MBI_Levels.ItemFont = Main.CurrentTheme.NormalFont;
            MBI_Levels.ItemImage = Main.CurrentTheme.MarketMovers_Level_Image;
            if (GlobalFlags.IsArabic)
            {
                MBI_Levels.RightToLeft = RightToLeft.Yes;
            }
            ToolbarAutoHide.Controls.Add(MBI_Levels);

            // Level tags are the strings "10" to "100". The level handler turns them into the
            // integer row cap, and GetLevelCaption matches the same strings, so any other saved
            // level shows an empty caption.
            MBI_Levels.AddSubItem(TcTextTranslation.ArabizingFormText("Level", 3) + " 10", "10", new EventHandler(ReportLevel_MBI_SelectedValueChanged));
            MBI_Levels.AddSubItem(TcTextTranslation.ArabizingFormText("Level", 3) + " 20", "20", new EventHandler(ReportLevel_MBI_SelectedValueChanged));
            MBI_Levels.AddSubItem(TcTextTranslation.ArabizingFormText("Level", 3) + " 30", "30", new EventHandler(ReportLevel_MBI_SelectedValueChanged));
            MBI_Levels.AddSubItem(TcTextTranslation.ArabizingFormText("Level", 3) + " 40", "40", new EventHandler(ReportLevel_MBI_SelectedValueChanged));
            MBI_Levels.AddSubItem(TcTextTranslation.ArabizingFormText("Level", 3) + " 50", "50", new EventHandler(ReportLevel_MBI_SelectedValueChanged));
            MBI_Levels.AddSubItem(TcTextTranslation.ArabizingFormText("Level", 3) + " 100", "100", new EventHandler(ReportLevel_MBI_SelectedValueChanged));
        }

        private void LoadReportStrategies()
        {
            // Only the shared static table is cleared. The seven interval maps are instance fields
            // that start empty for each new screen.
            _AllReportStartegies.Clear();

            // Seven calls of nine intervals each register 63 strategies. Each caption is the
            // measure name, a space and the interval's Name; Dictionary.Add throws if two captions
            // coincide.
            AddAllAvailableIntervals("CloseLast", "WN1(GetCompanyLastDayData(0,EXPORT_Symbol,\"Close\", NULL\\, NULL\\,NULL)/1000000000)", _ReportLastPriceColumnKeysDic);
            // The change-point map is filled with the TopLosers captions. Their equation asks for
            // the same field as the TopMovers entries, but under different captions, so both are
            // separate quote fields.
            AddAllAvailableIntervals("TopLosers", "WN1(GetCompanyLastDayData(0,EXPORT_Symbol,\"PriceChangePercent\", NULL\\, NULL\\,NULL)/1000000000)", _ReportChangePointColumnKeysDic);
            AddAllAvailableIntervals("TopMovers", "WN1(GetCompanyLastDayData(0,EXPORT_Symbol,\"PriceChangePercent\", NULL\\, NULL\\,NULL)/1000000000)", _ReportChangePercentColumnKeysDic);
            AddAllAvailableIntervals("TopVolume", "WN1(GetCompanyLastDayData(0,EXPORT_Symbol,\"Volume\", NULL\\, NULL\\,NULL)/1000000000)", _ReportVolumeColumnKeysDic);
            unchecked
            {
                AddAllAvailableIntervals("TopValue", "WN1(GetCompanyLastDayData(0,EXPORT_Symbol,\"TradesValue\", NULL\\, NULL\\,NULL)/1000000000)", _ReportValueColumnKeysDic);
            }
            AddAllAvailableIntervals("TopTrades", "WN1(GetCompanyLastDayData(0,EXPORT_Symbol,\"Trades\", NULL\\, NULL\\,NULL)/1000000000)", _ReportTradesColumnKeysDic);
            // The NoTrade captions fill the time map. For intervals other than OneDay,
            // QuoteRealTimeColumns always subscribes to that field, and PushQuotes reads it as the
            // symbol's trade time.
            AddAllAvailableIntervals("NoTrade", "WN1(GetCompanyLastDayData(0,EXPORT_Symbol,\"IsTraded\", NULL\\, NULL\\,NULL)/1000000000)", _ReportTimeColumnKeysDic);
        }

        /// <summary>
        /// The nine blocks below differ only in the interval. Each one builds a fresh
        /// TechnicalStrategyInfo with the shared equation, registers it in the static table by
        /// caption, and records that caption in the given map under the matching interval.
        /// </summary>
        private void AddAllAvailableIntervals(string caption, string equation, Dictionary<TechnicalStrategyInterval.Intervals, string> columnKeysDic)
        {
            TechnicalStrategyInfo globalInfo;

            globalInfo = new TechnicalStrategyInfo();
            globalInfo.Caption = caption + " " + TechnicalStrategyInterval.Instance.OneMinute.Name;
            globalInfo.StrategyInterval = TechnicalStrategyInterval.Instance.OneMinute;
            globalInfo.StrategyEquation = equation;
            _AllReportStartegies.Add(globalInfo.Caption, globalInfo);
            columnKeysDic.Add(TechnicalStrategyInterval.Intervals.OneMinute, globalInfo.Caption);

            globalInfo = new TechnicalStrategyInfo();
            globalInfo.Caption = caption + " " + TechnicalStrategyInterval.Instance.FiveMinute.Name;
            globalInfo.StrategyInterval = TechnicalStrategyInterval.Instance.FiveMinute;
            globalInfo.StrategyEquation = equation;
            _AllReportStartegies.Add(globalInfo.Caption, globalInfo);
            columnKeysDic.Add(TechnicalStrategyInterval.Intervals.FiveMinute, globalInfo.Caption);

            globalInfo = new TechnicalStrategyInfo();
            globalInfo.Caption = caption + " " + TechnicalStrategyInterval.Instance.FifteenMinutes.Name;
            globalInfo.StrategyInterval = TechnicalStrategyInterval.Instance.FifteenMinutes;
            globalInfo.StrategyEquation = equation;
            _AllReportStartegies.Add(globalInfo.Caption, globalInfo);
            columnKeysDic.Add(TechnicalStrategyInterval.Intervals.FifteenMinutes, globalInfo.Caption);

            globalInfo = new TechnicalStrategyInfo();
            globalInfo.Caption = caption + " " + TechnicalStrategyInterval.Instance.ThirtyMinutes.Name;
            globalInfo.StrategyInterval = TechnicalStrategyInterval.Instance.ThirtyMinutes;
            globalInfo.StrategyEquation = equation;
            _AllReportStartegies.Add(globalInfo.Caption, globalInfo);
            columnKeysDic.Add(TechnicalStrategyInterval.Intervals.ThirtyMinutes, globalInfo.Caption);

            globalInfo = new TechnicalStrategyInfo();
            globalInfo.Caption = caption + " " + TechnicalStrategyInterval.Instance.SixtyMinutes.Name;
            globalInfo.StrategyInterval = TechnicalStrategyInterval.Instance.SixtyMinutes;
            globalInfo.StrategyEquation = equation;
            _AllReportStartegies.Add(globalInfo.Caption, globalInfo);
            columnKeysDic.Add(TechnicalStrategyInterval.Intervals.SixtyMinutes, globalInfo.Caption);

            globalInfo = new TechnicalStrategyInfo();
            globalInfo.Caption = caption + " " + TechnicalStrategyInterval.Instance.FourHours.Name;
            globalInfo.StrategyInterval = TechnicalStrategyInterval.Instance.FourHours;
            globalInfo.StrategyEquation = equation;
            _AllReportStartegies.Add(globalInfo.Caption, globalInfo);
            columnKeysDic.Add(TechnicalStrategyInterval.Intervals.FourHours, globalInfo.Caption);

            globalInfo = new TechnicalStrategyInfo();
            globalInfo.Caption = caption + " " + TechnicalStrategyInterval.Instance.OneDay.Name;
            globalInfo.StrategyInterval = TechnicalStrategyInterval.Instance.OneDay;
            globalInfo.StrategyEquation = equation;
            _AllReportStartegies.Add(globalInfo.Caption, globalInfo);
            columnKeysDic.Add(TechnicalStrategyInterval.Intervals.OneDay, globalInfo.Caption);

            globalInfo = new TechnicalStrategyInfo();
            globalInfo.Caption = caption + " " + TechnicalStrategyInterval.Instance.OneWeek.Name;
            globalInfo.StrategyInterval = TechnicalStrategyInterval.Instance.OneWeek;
            globalInfo.StrategyEquation = equation;
            _AllReportStartegies.Add(globalInfo.Caption, globalInfo);
            columnKeysDic.Add(TechnicalStrategyInterval.Intervals.OneWeek, globalInfo.Caption);

            globalInfo = new TechnicalStrategyInfo();
            globalInfo.Caption = caption + " " + TechnicalStrategyInterval.Instance.OneMonth.Name;
            globalInfo.StrategyInterval = TechnicalStrategyInterval.Instance.OneMonth;
            globalInfo.StrategyEquation = equation;
            _AllReportStartegies.Add(globalInfo.Caption, globalInfo);
            columnKeysDic.Add(TechnicalStrategyInterval.Intervals.OneMonth, globalInfo.Caption);
        }

        /// <summary>
        /// Lets other code tell whether a strategy caption is one of the generated report
        /// strategies. Every screen registers the same set, so the answer does not depend on which
        /// screen built it.
        /// </summary>
        public static bool IsMarketReportStartegy(string strategyKey)
        {
            return _AllReportStartegies.ContainsKey(strategyKey);
        }

        /// <summary>
        /// Indexes the table directly and throws KeyNotFoundException for an unknown key. Callers
        /// should test with IsMarketReportStartegy first.
        /// </summary>
        public static TechnicalStrategyInfo GetMarketReportStartegy(string strategyKey)
        {
            return _AllReportStartegies[strategyKey];
        }

        public TechnicalStrategyInfo GetMarketReportTimeStartegy()
        {
            // Two lookups in a row: the current interval picks the time-field caption, and that
            // caption picks the strategy.
            return _AllReportStartegies[_ReportTimeColumnKeysDic[_Properties.Interval]];
        }

        /// <summary>
        /// Adds every available column once and hidden. The symbol and long-name columns get
        /// company-category icons. UpdateVisibleColumnsOnGrid later shows only the subset for the
        /// current report type, so switching reports never adds or removes columns.
        /// </summary>
        private void InitGrid()
        {
            CustomIGrid1.RowHeader.Visible = false;

            string[] availableColumns;
            iGCol newCol;

            availableColumns = MarketReports_VisibleColumns.Instance.GetAllColumns();

            for (int i = 0; i <= availableColumns.Length - 1; i++)
            {
                string key = availableColumns[i];
                AvailableColumnInfo columnInfo;
                columnInfo = AvailableColumnsService.Instance.GetColumnInfo(key, true);
                switch (key)
                {
                    case CompanyData_Symbol_Column.COLUMN_KEY:
                        newCol = CustomIGrid1.AddColumnWithIcons(key, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, new List<ColumIconDetails> { new ColumIconDetails(GridIconType.ComapnyCategory, 1) }, false, false);
                        break;
                    case CompanyData_LongName_Column.COLUMN_KEY:
                        newCol = CustomIGrid1.AddColumnWithIcons(key, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, new List<ColumIconDetails> { new ColumIconDetails(GridIconType.ComapnyCategory, 2) }, false, false);
                        break;
                    default:
                        newCol = CustomIGrid1.AddDefaultColumn(key, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, false, false);
                        break;
                }

                newCol.Visible = false;
            }
            #region "Set Global Properties"
            // Gridline and selection colours come from the application-wide grid colours once at
            // creation. Later changes to those settings are not re-read here.
            CustomIGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            CustomIGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            CustomIGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            CustomIGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
        
            CustomIGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            CustomIGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            CustomIGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            CustomIGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            #endregion
        }

        private void UpdateVisibleColumnsOnGrid()
        {
            //Clear Grid
            CustomIGrid1.Rows.Clear();

            //Hide All
            foreach (iGCol col in CustomIGrid1.Cols)
            {
                col.Visible = false;
            }

            //Show Visible Columns
            string[] visibleColumns = MarketReports_VisibleColumns.Instance.GetVisibleColumns(_Properties.ReportType);
            for (int i = 0; i <= visibleColumns.Length - 1; i++)
            {
                string key = visibleColumns[i];
                // Cols[key] assumes that every visible key returned here is among the columns
                // InitGrid added.
                CustomIGrid1.Cols[key].Visible = true;
            }

            //Apply Resize Now
            DoResize();
        }

		private void AfterFillMarkets(object sender, EventArgs e)
		{
			// With fewer than two watchlists there is nothing to choose from, so the picker and
			// its separator are hidden. Nothing here shows them again.
			if (MBI_Market.MenuItems.Count < 2)
			{
				MBI_Market_separator.Visible = false;
				MBI_Market.Visible = false;
			}
		}

		private void DoResize()
		{
			// Widths are recomputed only while ColumnsAutoFill is on. Manual sizing turns it off,
			// and the context-menu item turns it back on.
			if (_Properties == null || !_Properties.ColumnsAutoFill || CustomIGrid1.Cols.Count < 1)
			{
				return;
			}
            
            // Uses the screen's own Width, less the vertical scrollbar when it shows, as the space
            // to share.
            int maxWidth = Width;

			if (CustomIGrid1.VScrollBar.Visible)
			{
				maxWidth -= CustomIGrid1.VScrollBar.Width;
			}

			//Count Visible Cols
            List<string> Cols = new List<string>();
            foreach (iGCol col in CustomIGrid1.Cols)
            {
                if (col.Visible)
                {
                    Cols.Add(col.Key);
                }
            }

			if (Cols.Count < 1)
			{
				return;
			}

			// Counting one extra share leaves room for the long-name column, which takes two
			// shares. For example, width 538 with four visible columns gives 538 / 5 = 107 per
			// share, so the long name gets 214 and the others get 107.
			int visibleColsCount = Cols.Count + 1;
			int normalColWidth = maxWidth / visibleColsCount;

			//Check if resized
			int resizedWidth = maxWidth - (normalColWidth * (visibleColsCount - 1));

			foreach (string col in Cols)
			{
                if (col == CompanyData_LongName_Column.COLUMN_KEY)
				{
					CustomIGrid1.Cols[col].Width = normalColWidth * 2;
				}
				else
				{
					CustomIGrid1.Cols[col].Width = normalColWidth;
				}
			}
			// The last visible column is always overwritten with the remainder width, even when it
			// is the long-name column that had been given two shares.
			CustomIGrid1.Cols[Cols[Cols.Count - 1]].Width = resizedWidth;
		}

		private DateTime FixTradeDateTimeCycle(string marketAbrv, DateTime tradeDateTime)
		{
			DateTime tradeTime = tradeDateTime;

			//قاعدة بيانات السيرفر لا تعمل ارجاع للدقائق الا مرة واحدة في الدقيقه
			if (tradeTime.Second != 0)
			{
				// A trade with non-zero seconds is pushed to the next whole minute; for example,
				// 10:03:27 becomes 10:04:00, while 10:03:00 stays as it is.
				tradeTime = tradeTime.AddSeconds(-tradeTime.Second);
				tradeTime = tradeTime.AddMinutes(1);
			}

			// The market's trading sessions are looked up on every call, but only the minute-based
			// intervals pass them to CorrectDateCycle, with the regular session type.
			TradingSessionInfo sessions = MarketsInfoService.Instance.GetMarketInfoByAbrv(marketAbrv).TradingSessions;
			switch (MarketReportInterval)
			{
				case TechnicalStrategyInterval.Intervals.OneMinute:
					break;
				case TechnicalStrategyInterval.Intervals.FiveMinute:
					tradeTime = DateTime.FromOADate(HistoricalDataService.CorrectDateCycle(marketAbrv, tradeTime.ToOADate(), EnumIntervals.MINUTE, 5, false, sessions, MarketTradingSessionType.Regular));
					break;
				case TechnicalStrategyInterval.Intervals.FifteenMinutes:
					tradeTime = DateTime.FromOADate(HistoricalDataService.CorrectDateCycle(marketAbrv, tradeTime.ToOADate(), EnumIntervals.MINUTE, 15, false, sessions, MarketTradingSessionType.Regular));
					break;
				case TechnicalStrategyInterval.Intervals.ThirtyMinutes:
					tradeTime = DateTime.FromOADate(HistoricalDataService.CorrectDateCycle(marketAbrv, tradeTime.ToOADate(), EnumIntervals.MINUTE, 30, false, sessions, MarketTradingSessionType.Regular));
					break;
				case TechnicalStrategyInterval.Intervals.SixtyMinutes:
					tradeTime = DateTime.FromOADate(HistoricalDataService.CorrectDateCycle(marketAbrv, tradeTime.ToOADate(), EnumIntervals.MINUTE, 60, false, sessions, MarketTradingSessionType.Regular));
					break;
				case TechnicalStrategyInterval.Intervals.FourHours:
					tradeTime = DateTime.FromOADate(HistoricalDataService.CorrectDateCycle(marketAbrv, tradeTime.ToOADate(), EnumIntervals.MINUTE, 240, false, sessions, MarketTradingSessionType.Regular));
					break;
				case TechnicalStrategyInterval.Intervals.OneDay:
					// Daily, weekly and monthly cycles are computed locally: midnight of the day,
					// the Sunday at or before the trade, and the first of the month. For example,
					// a Wednesday trade moves back three days to Sunday's midnight.
					tradeTime = new DateTime(tradeTime.Year, tradeTime.Month, tradeTime.Day);
					break;
				case TechnicalStrategyInterval.Intervals.OneWeek:
					DayOfWeek startOfWeek = DayOfWeek.Sunday;
					int diff = (int)tradeTime.DayOfWeek - (int)startOfWeek;
					if (diff < 0)
					{
						diff = diff + 7;
					}
					DateTime dt = tradeTime.AddDays(-diff);
					tradeTime = dt.Date;
					break;
				case TechnicalStrategyInterval.Intervals.OneMonth:
					tradeTime = new DateTime(tradeTime.Year, tradeTime.Month, 1);
					break;
			}
			return tradeTime;
		}

		private void GetReportTypeLog(MarketReport_Type tmpReportType)
		{
			// The enum values are compared through ToString. NoTrade has no branch, so selecting
			// it logs nothing.
			if (tmpReportType.ToString() == MarketReport_Type.TopMovers.ToString())
			{
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MarketReport_ReportTypeSelection_TopMovers, "", "");
			}
			else if (tmpReportType.ToString() == MarketReport_Type.TopLosers.ToString())
			{
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MarketReport_ReportTypeSelection_TopLosers, "", "");
			}
			else if (tmpReportType.ToString() == MarketReport_Type.TopTrades.ToString())
			{
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MarketReport_ReportTypeSelection_TopTrades, "", "");
			}
			else if (tmpReportType.ToString() == MarketReport_Type.TopValue.ToString())
			{
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MarketReport_ReportTypeSelection_TopValue, "", "");
			}
			else if (tmpReportType.ToString() == MarketReport_Type.TopVolume.ToString())
			{
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MarketReport_ReportTypeSelection_TopVolume, "", "");
			}
		}

        private string GetReportTypeCaption(MarketReport_Type reportType)
        {
            // NoTrade and any other unlisted type get an empty caption on the toolbar.
            switch (reportType)
            {
                case MarketReport_Type.TopMovers:
                    return TcTextTranslation.ArabizingFormText("TopMovers", 4);
                case MarketReport_Type.TopLosers:
                    return TcTextTranslation.ArabizingFormText("TopLosers", 5);
                case MarketReport_Type.TopVolume:
                    return TcTextTranslation.ArabizingFormText("TopVolume", 6);
                case MarketReport_Type.TopTrades:
                    return TcTextTranslation.ArabizingFormText("TopTrades", 8);
                case MarketReport_Type.TopValue:
                    return TcTextTranslation.ArabizingFormText("TopValue", 7);
                default:
                    return "";
            }
        }

        private string GetReportPeriodCaption(TechnicalStrategyInterval.Intervals reportInterval)
        {
            switch (reportInterval)
            {
                case TechnicalStrategyInterval.Intervals.OneMinute:
                    return TcTextTranslation.ArabizingFormText("1 Minute", 9);
                case TechnicalStrategyInterval.Intervals.FiveMinute:
                    return TcTextTranslation.ArabizingFormText("5 Minutes", 10);
                case TechnicalStrategyInterval.Intervals.FifteenMinutes:
                    return TcTextTranslation.ArabizingFormText("15 Minutes", 11);
                case TechnicalStrategyInterval.Intervals.ThirtyMinutes:
                    return TcTextTranslation.ArabizingFormText("30 Minutes", 12);
                case TechnicalStrategyInterval.Intervals.SixtyMinutes:
                    return TcTextTranslation.ArabizingFormText("60 Minutes", 13);
                case TechnicalStrategyInterval.Intervals.FourHours:
                    return TcTextTranslation.ArabizingFormText("4 Hours", 17);
                case TechnicalStrategyInterval.Intervals.OneDay:
                    return TcTextTranslation.ArabizingFormText("1 Day", 14);
                case TechnicalStrategyInterval.Intervals.OneWeek:
                    return TcTextTranslation.ArabizingFormText("1 Week", 15);
                case TechnicalStrategyInterval.Intervals.OneMonth:
                    return TcTextTranslation.ArabizingFormText("1 Month", 16);
                default:
                    return "";
            }
        }

        private string GetLevelCaption(string lLevel)
        {

            // Matches only the six level strings offered on the toolbar and returns an empty
            // caption otherwise.
            if (lLevel == "10")
            {
                return TcTextTranslation.ArabizingFormText("Level", 3) + " 10";
            }
            else if (lLevel == "20")
            {
                return TcTextTranslation.ArabizingFormText("Level", 3) + " 20";
            }
            else if (lLevel == "30")
            {
                return TcTextTranslation.ArabizingFormText("Level", 3) + " 30";
            }
            else if (lLevel == "40")
            {
                return TcTextTranslation.ArabizingFormText("Level", 3) + " 40";
            }
            else if (lLevel == "50")
            {
                return TcTextTranslation.ArabizingFormText("Level", 3) + " 50";
            }
            else if (lLevel == "100")
            {
                return TcTextTranslation.ArabizingFormText("Level", 3) + " 100";
            }

            return "";
        }
        #endregion

        #region Price Updates

        private void HandleQuoteMessage(QuoteMessage update)
        {
            // Every quote in a batch goes through here one by one, inside the BeginUpdate and
            // EndUpdate pair in PushQuoteUpdates.
            PushQuotes(update);
        }

		public void HandleMarketSummaryUpdate(MarketSummaryStreamerMessageInfo marketSummaryInfo)
		{
			// Only markets seeded by SetWatchList are handled; summaries for other markets are
			// ignored.
			if(_LastTradeDateTime.ContainsKey(marketSummaryInfo.MarketAbrv))
			{
				DateTime tradeTime = marketSummaryInfo.DateTime.DateTimeValue;

				//Fix Trade Cycle
				tradeTime = FixTradeDateTimeCycle(marketSummaryInfo.MarketAbrv, tradeTime);

				// The seeded default DateTime never equals a real cycle start, so the first
				// summary for each market always triggers a rebuild. After that, a rebuild happens
				// only when the market moves into a new cycle.
				bool needUpdate = (tradeTime != _LastTradeDateTime[marketSummaryInfo.MarketAbrv]);

				_LastTradeDateTime[marketSummaryInfo.MarketAbrv] = tradeTime;

				// The rebuild clears the rows and re-runs each cached symbol through
				// UpdateSymbolOnGrid. Because IsTradedInLastInterval needs an exact match with the
				// new cycle, symbols whose last trade is in an earlier cycle drop out until they
				// trade again.
				if (needUpdate)
				{
					//Clear Grid
					CustomIGrid1.Rows.Clear();
					foreach (ExGridRowInfo rowInfo in _MarketReportData.Values)
					{
						UpdateSymbolOnGrid(rowInfo);
					}
				}
			}
		}

        private void PushQuotes(QuoteMessage update)
        {
            //Load Company Info to make faster
            string symbol = update.CompanyInfo.Symbol;
            ExGridRowInfo rowInfo = null;

            if (!_MarketReportData.ContainsKey(symbol))
            {
                // The first quote for a symbol creates its cache entry, and later quotes update
                // only the fields present in ChangedData.
                _MarketReportData.Add(symbol, new ExGridRowInfo() { Symbol = symbol });
            }

            rowInfo = _MarketReportData[symbol];

            // For OneDay the standard quote fields are read directly. Every other interval reads
            // the generated strategy fields looked up by caption below.
            if (MarketReportInterval == TechnicalStrategyInterval.Intervals.OneDay)
            {
                if (update.ChangedData.ContainsKey(BasicFieldDefinition.LOW))
                {
                    rowInfo.MinPrice = update.ChangedData[BasicFieldDefinition.LOW];
                }
                if (update.ChangedData.ContainsKey(BasicFieldDefinition.HIGH))
                {
                    rowInfo.MaxPrice = update.ChangedData[BasicFieldDefinition.HIGH];
                }
                if (update.ChangedData.ContainsKey(BasicFieldDefinition.CHANGE_POINT))
                {
                    rowInfo.ChangePoint = update.ChangedData[BasicFieldDefinition.CHANGE_POINT];
                }
                if (update.ChangedData.ContainsKey(BasicFieldDefinition.CHANGE_PERCENT))
                {
                    rowInfo.ChangePercent = update.ChangedData[BasicFieldDefinition.CHANGE_PERCENT];
                }
                if (update.ChangedData.ContainsKey(BasicFieldDefinition.LAST))
                {
                    rowInfo.LastPrice = update.ChangedData[BasicFieldDefinition.LAST];
                }
                if (update.ChangedData.ContainsKey(BasicFieldDefinition.TOTAL_VOLUME))
                {
                    rowInfo.Volume = update.ChangedData[BasicFieldDefinition.TOTAL_VOLUME];
                }
                if (update.ChangedData.ContainsKey(BasicFieldDefinition.TOTAL_VALUE))
                {
                    rowInfo.Value = update.ChangedData[BasicFieldDefinition.TOTAL_VALUE];
                }
				if (update.ChangedData.ContainsKey(BasicFieldDefinition.TOTAL_TRADES))
				{
					rowInfo.Trades = update.ChangedData[BasicFieldDefinition.TOTAL_TRADES];
				}
				if (update.ChangedData.ContainsKey(BasicFieldDefinition.LAST_TRADE_TIME))
				{
					string lastTradeTime = update.ChangedData[BasicFieldDefinition.LAST_TRADE_TIME].OriginalValue;

					// The early return also skips UpdateSymbolOnGrid. Values stored above from the
					// same message reach the grid only on a later update or a summary-driven
					// rebuild.
					if(lastTradeTime.Contains("1900"))
					{
						//Don't Update DateTime from quote because it's not valid
						return;
					}

					// The parsed daily trade time is aligned the same way as summary times, so
					// IsTradedInLastInterval can compare the two directly.
					rowInfo.LastTradeDateTime = FixTradeDateTimeCycle(update.CompanyInfo.Market.Abrv, ConversionUtils.ParseDateTime(lastTradeTime));
				}

                UpdateSymbolOnGrid(rowInfo);
                return;
            }

            if (update.ChangedData.ContainsKey(BasicFieldDefinition.LOW))
            {
                rowInfo.MinPrice = update.ChangedData[BasicFieldDefinition.LOW];
            }
            if (update.ChangedData.ContainsKey(BasicFieldDefinition.HIGH))
            {
                rowInfo.MaxPrice = update.ChangedData[BasicFieldDefinition.HIGH];
            }

            // Each key is a strategy caption for the current interval. For example, the last price
            // is read from "CloseLast " followed by the interval's Name.
            if (update.ChangedData.ContainsKey(_ReportLastPriceColumnKeysDic[MarketReportInterval]))
            {
                rowInfo.LastPrice = update.ChangedData[_ReportLastPriceColumnKeysDic[MarketReportInterval]];
            }
            if (update.ChangedData.ContainsKey(_ReportChangePointColumnKeysDic[MarketReportInterval]))
            {
                rowInfo.ChangePoint = update.ChangedData[_ReportChangePointColumnKeysDic[MarketReportInterval]];
            }
            if (update.ChangedData.ContainsKey(_ReportChangePercentColumnKeysDic[MarketReportInterval]))
            {
                rowInfo.ChangePercent = update.ChangedData[_ReportChangePercentColumnKeysDic[MarketReportInterval]];
            }
            if (update.ChangedData.ContainsKey(_ReportVolumeColumnKeysDic[MarketReportInterval]))
            {
                rowInfo.Volume = update.ChangedData[_ReportVolumeColumnKeysDic[MarketReportInterval]];
            }
            if (update.ChangedData.ContainsKey(_ReportValueColumnKeysDic[MarketReportInterval]))
            {
                rowInfo.Value = update.ChangedData[_ReportValueColumnKeysDic[MarketReportInterval]];
            }
            if (update.ChangedData.ContainsKey(_ReportTradesColumnKeysDic[MarketReportInterval]))
            {
                rowInfo.Trades = update.ChangedData[_ReportTradesColumnKeysDic[MarketReportInterval]];
            }
            if (update.ChangedData.ContainsKey(_ReportTimeColumnKeysDic[MarketReportInterval]))
            {
                //The time is sent as seconds since 1970
                string time = update.ChangedData[_ReportTimeColumnKeysDic[MarketReportInterval]].OriginalValue;
                // A non-numeric time is ignored, so LastTradeDateTime keeps its earlier value.
                if (ConversionUtils.IsNumeric(time))
                {
                    // The value counts seconds, not DateTime ticks, and is added to the epoch
                    // start with no time-zone conversion. For example, 60 gives one minute after
                    // the epoch before cycle alignment.
                    long ticks = ConversionUtils.ToLong(time);
                    DateTime tradeDateTimeForm1970 = new DateTime(1970, 1, 1, 0, 0, 0);
                    tradeDateTimeForm1970 = tradeDateTimeForm1970.AddSeconds(ticks);

                    //Fix Trade Cycle
                    tradeDateTimeForm1970 = FixTradeDateTimeCycle(update.CompanyInfo.Market.Abrv, tradeDateTimeForm1970);

                    rowInfo.LastTradeDateTime = tradeDateTimeForm1970;
                }
            }
            
            UpdateSymbolOnGrid(rowInfo);
        }

        private void UpdateSymbolOnGrid(ExGridRowInfo rowInfo)
        {
            // The pass result is stored on the cache entry as well as being used to decide whether
            // to add, remove or refresh the row.
            bool IsValid = IsPassCondition(rowInfo.Symbol);

            rowInfo.IsVisible = IsValid;

            if (IsValid && !CustomIGrid1.Rows.KeyExists(rowInfo.Symbol))
            {
                AddRow(rowInfo.Symbol);
                PopulateData(rowInfo);
                // After a new row is filled in, rows are removed from the bottom until the count
                // is at most the level. For example, with Level 10 and ten rows shown, an eleventh
                // qualifying symbol is added, and then the row in last position is removed, which
                // may be the new one. A trimmed symbol stays cached and can return later.
                while (CustomIGrid1.Rows.Count > _Properties.Level)
                {
                    RemoveRow(CustomIGrid1.Rows[CustomIGrid1.Rows.Count - 1].Key);
                }
            }
            else if (!IsValid && CustomIGrid1.Rows.KeyExists(rowInfo.Symbol))
            {
                RemoveRow(rowInfo.Symbol);
            }
            else if (CustomIGrid1.Rows.KeyExists(rowInfo.Symbol))
            {
                // A symbol that passes and already has a row only gets its cells refreshed.
                PopulateData(rowInfo);
            }
        }

		private bool IsPassCondition(string symbol)
		{
			ExGridRowInfo rowInfo = _MarketReportData[symbol];

			// Derivatives-market symbols and symbols without company info never pass, whatever the
			// report type.
			if (MarketsInfoService.Instance.IsCompanyInDerivativesMarket(symbol))
			{
				return false;
			}

			CompanyRowInfo rowCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
			if (rowCompanyInfo == null)
			{
				return false;
			}

			//Check Trades Doesn't Exceeds Interval To Reset Data ("NoTrades Report Is Ignored")

			if (!IsTradedInLastInterval(rowCompanyInfo.Market.Abrv, rowInfo.LastTradeDateTime))
			{
				return false;
			}

			switch (_Properties.ReportType)
			{
				//Top Movers,Top Losers,No Trade
				case MarketReport_Type.TopMovers:
				case MarketReport_Type.TopLosers:
				case MarketReport_Type.NoTrade:
					//Check Negative Or Positive

					double changePrecent;
					// A missing or non-double value counts as zero. For example, a change of 0
					// passes only NoTrade, +1.2 passes only TopMovers, and -0.5 passes only
					// TopLosers.
					if (rowInfo.ChangePercent == null || rowInfo.ChangePercent.Type != FieldType.Double)
					{
						changePrecent = 0;
					}
					else
					{
						changePrecent = rowInfo.ChangePercent.DoubleValue;
					}
					if (_Properties.ReportType == MarketReport_Type.TopMovers)
					{
						return changePrecent > 0;
					}
					else if (_Properties.ReportType == MarketReport_Type.TopLosers)
					{
						return changePrecent < 0;
					}
					else if (_Properties.ReportType == MarketReport_Type.NoTrade)
					{
						return changePrecent == 0;
					}
					break;
				//Top Volume
				case MarketReport_Type.TopVolume:
					double volume;
					if (rowInfo.Volume == null || rowInfo.Volume.Type != FieldType.Double)
					{
						volume = 0;
					}
					else
					{
						volume = rowInfo.Volume.DoubleValue;
					}
					// The volume, value and trades reports need a strictly positive figure, so a
					// symbol with no reading yet is left out.
					return volume > 0;
				//Top Value
				case MarketReport_Type.TopValue:
					double value;
					if (rowInfo.Value == null || rowInfo.Value.Type != FieldType.Double)
					{
						value = 0;
					}
					else
					{
						value = rowInfo.Value.DoubleValue;
					}
					return value > 0;
				//Top Trades
				case MarketReport_Type.TopTrades:
					double trades;
					if (rowInfo.Trades == null || rowInfo.Trades.Type != FieldType.Double)
					{
						trades = 0;
					}
					else
					{
						trades = rowInfo.Trades.DoubleValue;
					}
					return trades > 0;
			}
			// Reached only for a report type with no case above.
			return false;
		}

		private bool IsTradedInLastInterval(string market, DateTime tradeTime)
		{
			if (!_LastTradeDateTime.ContainsKey(market))
			{
				return false;
			}
			// Exact equality is needed, so a symbol whose aligned trade time is in any other cycle
			// is treated as not traded.
			return (_LastTradeDateTime[market] == tradeTime);
		}

		private void AddRow(string symbol)
		{
			CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);

			// Without company info no row is created. IsPassCondition already rejects such
			// symbols, so UpdateSymbolOnGrid does not reach this case for them.
			if (companyInfo == null)
			{
				return;
			}

			iGRow newRow = CustomIGrid1.Rows.Add();
			newRow.Cells[CompanyData_Symbol_Column.COLUMN_KEY].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.SymbolWithoutAbrv, GridIconType.ComapnyCategory);
			newRow.Cells[CompanyData_LongName_Column.COLUMN_KEY].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo,companyInfo.Name, GridIconType.ComapnyCategory);
			// The row key is the symbol, which KeyExists, RemoveRow, cell lookups and the
			// highlight callbacks all rely on.
			newRow.Key = symbol;
			newRow.Visible = true;
		}

		private void RemoveRow(string symbol)
		{
			// Looks the row up by key and removes it by index. Callers check KeyExists first,
			// because a missing key would fail here.
			int index = CustomIGrid1.Rows[symbol].Index;
			CustomIGrid1.Rows.RemoveAt(index);
		}

        private void PopulateData(ExGridRowInfo rowInfo)
        {
            foreach (string col in _OrderedUpdateColumns)
            {
                if (CustomIGrid1.Cols.KeyExists(col))
                {
                    string lastValue = null;

                    switch (col)
                    {
                        case Market_Report_LastPriceColumn.COLUMN_KEY:
                            // A missing field is shown as a single space rather than left empty.
                            lastValue = (rowInfo.LastPrice == null ? " " : rowInfo.LastPrice.FormattedValue);
                            break;
                        case Market_Report_ChangePointColumn.COLUMN_KEY:
                            lastValue = (rowInfo.ChangePoint == null ? " " : rowInfo.ChangePoint.FormattedValue);
                            break;
                        case Market_Report_ChangePercentColumn.COLUMN_KEY:
                            lastValue = (rowInfo.ChangePercent == null ? " " : rowInfo.ChangePercent.FormattedValue);
                            break;
                        case Market_Report_VOLColumn.COLUMN_KEY:
                            lastValue = (rowInfo.Volume == null ? " " : rowInfo.Volume.FormattedValue);
                            break;
                        case Market_Report_ValueColumn.COLUMN_KEY:
                            lastValue = (rowInfo.Value == null ? " " : rowInfo.Value.FormattedValue);
                            break;
                        case Market_Report_TradesColumn.COLUMN_KEY:
                            lastValue = (rowInfo.Trades == null ? " " : rowInfo.Trades.FormattedValue);
                            break;
                    }

					// The old text is read before the write so the sorter can reposition the row
					// and the last-price cell can be compared for highlighting.
					string oldPrice = ConversionUtils.ToString(CustomIGrid1.Cells[rowInfo.Symbol, col].Value);
                    CustomIGrid1.Cells[rowInfo.Symbol, col].Value = lastValue;

					_GridSorter.CellValueChanged(CustomIGrid1.Cells[rowInfo.Symbol, col], oldPrice);
					// Only a changed last price is highlighted. For example, old text "10.50" and
					// new value 10.75 highlight in the up colours, while an equal or lower value
					// uses the down colours.
					if (col == Market_Report_LastPriceColumn.COLUMN_KEY && oldPrice != lastValue)
					{
						double dOldPrice = ConversionUtils.ToDouble_WithHandlingSpecificValues(oldPrice);
						bool isUpTrade = ((rowInfo.LastPrice == null ? 0 : rowInfo.LastPrice.DoubleValue) > dOldPrice);

						UpdatePriceHighlightColor(rowInfo.Symbol, col, isUpTrade);
					}
				}

            }
        }

		protected void UpdatePriceHighlightColor(string rowKey, string colKey, bool isUpTrade)
		{
            // The global highlight switch disables highlighting for every cell at once.
            if (!ApplicationStateService.Instance.ApplicationProperties.GridColors.IsHighlightEnabled)
            {
                return;
            }
			//Validate If Current Columns Exist So We Don't Process Hidden Columns
			if (!CustomIGrid1.Cols.KeyExists(colKey)) {
				return;
			}

            Color backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_BackColor;
            Color foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_FontColor;

			if (!isUpTrade)
			{
                backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_BackColor;
                foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_FontColor;
			}

			// The colours are applied at once, and the highlight service, keyed by the grid's hash
			// code, later calls onFinishFadeCell to end the highlight.
			onFadeCell(rowKey, colKey, backColor, foreColor);
			TickerChartLive.Services.Highlight.HighlightService.GetInstance.Highlight(ConversionUtils.ToString(CustomIGrid1.GetHashCode()), rowKey, colKey, onFinishFadeCell);
		}

		#region "IHighlight"

		public void onFadeCell(string rowKey, string colKey, Color backColor, Color foreColor)
		{
			if (!CustomIGrid1.Rows.KeyExists(rowKey) || !CustomIGrid1.Cols.KeyExists(colKey))
				return;

			iGCell currentCell = CustomIGrid1.Cells[rowKey, colKey];
			// The marker makes IGrid1_CellDynamicFormatting skip this cell, so the fixed highlight
			// colours set here are what gets drawn.
			currentCell.AuxValue = "Highlight";
			currentCell.BackColor = backColor;
			currentCell.ForeColor = foreColor;
		}

		public void onFinishFadeCell(List<HighlightInfo> highlights)
		{
			// Clears the marker only for rows still present. Once it is cleared, dynamic
			// formatting computes that cell's colours again.
			foreach (var item in highlights)
			{
				if (CustomIGrid1.Rows.KeyExists(item.RowKey))
					CustomIGrid1.Cells[item.RowKey, item.ColKey].AuxValue = null;
			}
		}

		#endregion
		#endregion

		#region Private Methods

		private void OpenMarketReportPropertiesScreen(string currentTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
		{
			// The dialog edits a clone, so cancelling leaves the live settings unchanged.
			MarketReportPropertiesDialog screen = new MarketReportPropertiesDialog((clsMarketReportProperties)clsPropertiesReadWrite.CloneProperties(_Properties));
			if (currentTab != null)
			{
				screen.CurrentTab = currentTab;
			}
			if (currentTab == GridOptions_ColumnsSummary_Control.ID)
			{
				screen.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
				screen.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
			}
			if (screen.ShowDialog(this) == DialogResult.OK)
			{
				clsMarketReportProperties _loadProperties = screen.Properties;
				// needInitGrid is false here, so column visibility set through the dialog
				// survives. The report is still reloaded through ResetScreen.
				LoadReport(_loadProperties, false);

				// Saving as default stores the dialog's settings for screens opened later; this
				// screen has already loaded them above.
				if (screen.ApplyProperties == ApplyPropertiesTo.Default)
				{
				    clsProperties properties = _loadProperties;
                    clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
				}
			}
		}

        private void ReportInterval_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            TechnicalStrategyInterval.Intervals lReportInterval = (TechnicalStrategyInterval.Intervals)((FlatToolbarSubItem)sender).Tag;
		    UnAuthorizedFeatureReason unAuthorizedReason;
            // OneDay is always allowed. Any other interval needs the intervals feature, and
            // otherwise the user sees the unauthorized message and the interval is left unchanged.
            if ((lReportInterval != TechnicalStrategyInterval.Intervals.OneDay) && (!AuthorizationService.Instance.IsAuthorized(FeatureType.MarketMovers_Intervals, out unAuthorizedReason)))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.MarketMovers_Intervals, this, unAuthorizedReason);
                return;
            }
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MarketReport_PeriodSelection, ConversionUtils.ToString(lReportInterval), "");
            MarketReportInterval = lReportInterval;
            DoResize();
        }

        private void ReportLevel_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            string lLevel = ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.MarketReport, lLevel, "");
            // The tag string becomes the row cap; for example, "100" allows up to 100 rows.
            // LoadReport then reloads the report.
            _Properties.Level = ConversionUtils.ToInt(lLevel);
            LoadReport(_Properties, true);
            DoResize();
        }

        private void HandleWatchlistSelected(string watchlistId)
        {
            // Switching the watchlist clears all data and resubscribes, then re-applies auto-fill
            // widths.
            SetWatchList(watchlistId);
            DoResize();
        }

        private void ReportType_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            // The tag carries the report type set in InitFlatToolbar. The selection is logged
            // before the setter reloads the report.
            MarketReport_Type tmpReportType = (MarketReport_Type)((FlatToolbarSubItem)sender).Tag;
            GetReportTypeLog(tmpReportType);
            MarketReportType = tmpReportType;
            DoResize();
        }

		private void CustomIGrid1_KeyUp(object sender, KeyEventArgs e)
		{
			// Arrow navigation is treated like a left click, so ChangedRow runs after the current
			// row moves.
			if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
			{
				ChangedRow();
			}
		}
		private void CustomIGrid1_MouseDown(object sender, MouseEventArgs e)
		{
			// Clicks outside any cell, such as on the header or on empty space, are ignored.
			if (CustomIGrid1.Cells.FromPoint(e.X, e.Y) == null)
			{
				return;
			}

			if(e.Button == MouseButtons.Left)
			{
				ChangedRow();
			}
		}

		private void CustomIGrid1_ColDividerDoubleClick(object sender, iGColDividerDoubleClickEventArgs e)
		{
			// Any manual column sizing turns auto-fill off until the context-menu item turns it
			// back on.
			_Properties.ColumnsAutoFill = false;
		}
		private void CustomIGrid1_ColWidthChanging(object sender, iGColWidthEventArgs e)
		{
			_Properties.ColumnsAutoFill = false;
		}

        private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            iGCell cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            //Is Cell Highlight
            if (cell.AuxValue != null && cell.AuxValue is string && ConversionUtils.ToString(cell.AuxValue) == "Highlight")
                return;

            int nRowNr = e.RowIndex;
            e.BackColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
            e.ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

            // Colours come from the column's custom settings when there are any. Otherwise the
            // column's theme colour picks one of four palettes, and an unknown theme colour leaves
            // the default colours set above.
            clsMarketWatchColumnColor customColor = _Properties.ColumnsSettings.ColumnDefaults(cell.ColKey);

			//Get Color from AvailableColumnsService
			if (customColor == null)
			{
				ColumnColor colColor = AvailableColumnsService.Instance.GetColumnInfo(cell.ColKey, true).ThemeColor;

				switch (colColor)
				{
					case ColumnColor.DefaultColor:
						customColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
						                                           ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
						break;
					case ColumnColor.UpColor:
						customColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor,
														 ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
						break;
					case ColumnColor.DownColor:
						customColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor,
														 ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
						break;
					case ColumnColor.PriceColor:
						customColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor,
														 ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
						break;
				}
			}

			if (customColor == null)
			{
				return;
			}

			// Rows alternate between the palette's odd and even backgrounds; row 0 uses the even
			// colours.
			e.BackColor = (nRowNr % 2 != 0 ? customColor.Odd_BackColor : customColor.Even_BackColor);

			if (!_MarketReportData.ContainsKey(cell.RowKey))
			{
				return;
			}

			ExGridRowInfo rowInfo = _MarketReportData[cell.RowKey];
            // The limit-up and limit-down tints use alpha 50 over the price colours. The
            // limit-down line runs second, so it wins when both flags are set.
            e.BackColor = (rowInfo.IsLimitUp ? Color.FromArgb(50, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor.R, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor.G, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor.B) : e.BackColor);
			e.BackColor = (rowInfo.IsLimitDown ? Color.FromArgb(50, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor.R, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor.G, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor.B) : e.BackColor);

			string cellValue;
			double dCHG;

			switch (cell.ColKey)
			{
				case Market_Report_ChangePointColumn.COLUMN_KEY:
				case Market_Report_ChangePercentColumn.COLUMN_KEY:
					// Both change columns take their text colour from the change-point cell of the
					// same row. For example, "-0.25" turns both red-side down colour, and a zero
					// or non-numeric value also uses the down colour.
					cellValue = ConversionUtils.ToString(cell.Row.Cells[Market_Report_ChangePointColumn.COLUMN_KEY].Value);
				    dCHG = (ConversionUtils.IsNumeric(cellValue) ? ConversionUtils.ToDouble(cellValue) : 0);
				    e.ForeColor = (dCHG > 0 ? ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor : ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor);
					break;
				default:
				    e.ForeColor = (nRowNr % 2 != 0 ? customColor.Odd_ForeColor : customColor.Even_ForeColor);
					break;
			}
		}

        protected void CustomIGrid1_Resize(object sender, EventArgs e)
        {
            // Resizing the grid re-runs auto-fill, which does nothing while auto-fill is off.
            DoResize();
        }

        //Safe Close Function
		public virtual void MDI_Child_MarketReport_Disposed(object sender, System.EventArgs e)
		{
			// Unregisters from all three services so none of them calls into a disposed screen.
			WatchlistsService.Instance.RemoverSubscriber(this);
			QuotesTopicService.Instance.UnRegisterSubscriber(this);
			MarketSummaryTopicService.Instance.UnRegisterSubscriber(this);
		}

		public string GetCompanySymbol()
		{
			// Returns null for an empty grid. Otherwise it returns the key of the current row,
			// which is not necessarily a selected one.
			if (CustomIGrid1.Rows.Count < 1)
			{
				return null; //no company selected yet
			}

            return CustomIGrid1.Rows[CustomIGrid1.CurRowIndex].Key;
		}

		public AutoLinkColor GetAutoLinkColor()
		{
			return AutoLink;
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
			SetWatchList(watchlistID);
		}

		#region "IScreen"
		void IScreen.PrintPreviewScreen()
		{
			PrintPreviewWindow();
		}

		public override void PrintPreviewWindow()
		{
			// Both print paths use the grid printing style on the main grid only.
			this.iGPrintManager1.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.Grid;

			//Open Print Preview
			this.iGPrintManager1.PrintPreview(CustomIGrid1);
		}

		void IScreen.PrintScreen()
		{
			PrintWindow();
		}

		public override void PrintWindow()
		{
			this.iGPrintManager1.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.Grid;

			this.iGPrintManager1.Print(CustomIGrid1);
		}

		void IScreen.Reset()
		{
            // Falls back to the default watchlist when the saved one no longer exists, then resets
            // the container and reloads.
            if (!MBI_Market.IsSelectedWatchlistAlreadyExist(_Properties.WatchlistID))
			{
				_Properties.WatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();
			}
            GridContainer.Reset();
			ResetScreen();
		}

		public virtual void ResetScreen()
		{
			SetWatchList(_Properties.WatchlistID);
		}

		public void UpdateAutoLinkScreen(string symbol)
		{
		}

		public void OnMarketOpenReset(string marketAbrv)
		{
		}

		public string GetActiveSymbol()
		{
			// Uses the first selected row, unlike GetCompanySymbol, which uses the current row.
			if (CustomIGrid1.Rows.Count < 1)
			{
				return null;
			}
			if (CustomIGrid1.SelectedRows.Count < 1)
			{
				return null;
			}
			return CustomIGrid1.SelectedRows[0].Key;
		}

		public void NotesUpdated(string symbol)
		{
		}
		#endregion

		#region "Event Handlers"

		#region "Watchlist"

		protected virtual void SetWatchList(string watchlistID)
		{
            // Clearing first matters: it empties _LastTradeDateTime, so the Add calls below do not
            // meet keys left from the previous watchlist.
            ClearData();

			MBI_Market.UpdateWatchlistText(watchlistID);
			MBI_Market.Tag = watchlistID;

			_Properties.WatchlistID = watchlistID;

            GridContainer.ColumnsSummary.Properties = _Properties.ColumnsSummaryProperties;

			UpdateWindowTitle();

			foreach (string market in WatchlistsService.Instance.GetWatchlist(_Properties.WatchlistID).ToMarketAbbreviations())
			{
				// Each market starts with a default time, so none of its symbols can pass until
				// that market's summary snapshot sets a real cycle.
				_LastTradeDateTime.Add(market, new DateTime());
                MarketSummaryTopicService.Instance.RequestMarketSummarySnapShot(this, market);
			}

			// Tells the quote service that this subscriber's symbols or columns have changed,
			// after the new watchlist id has been stored.
			QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
		}
        
		private void ClearData()
		{
            CustomIGrid1.Rows.Clear();
        
			_MarketReportData.Clear();
            
			_LastTradeDateTime.Clear();
        }
		#endregion

		#region "QuoteStreaming"

        public void WatchlistAdded(string watchlistID)
        {
            // Added and updated events reload only when they concern the shown watchlist. Deleting
            // the shown watchlist switches to the default one.
            if (_Properties.WatchlistID == watchlistID)
            {
                SetWatchList(watchlistID);
            }
        }

        public void WatchlistDeleted(string watchlistID)
        {
            if (_Properties.WatchlistID != watchlistID) return;
            SetWatchList(WatchlistsService.Instance.GetDefaultWatchlistID());
        }

        public void WatchlistUpdated(string watchlistID)
        {
            if (_Properties.WatchlistID == watchlistID)
            {
                SetWatchList(watchlistID);
            }
        }

        public void SetWatchlist(string watchlistID)
        {
            SetWatchList(watchlistID);
        }

		#endregion

        #region "Context Menu"
        private void BuildContextMenuSymbol()
        {
            // Only the auto-fill, columns-summary and properties items are kept in fields, because
            // later code toggles or checks them.
            _ContextMenuSymbol = new ContextMenuSymbolControl(175, this);
            _ContextMenuSymbol.Opening += ContextMenuSymbol_Opening;
            CustomIGrid1.ContextMenuStrip = _ContextMenuSymbol;

            _ContextMenuSymbol.AddItem_CompanyNameItem();
            _ContextMenuSymbol.AddItem_OpenInScreenItem();
            _ContextMenuSymbol.AddItem_AddCompanyToWatchlist(true, this);
            _ContextMenuSymbol.AddItem_BrokerBuyAndSellItem();
            _ContextMenuSymbol.AddItem_ExportTo(false, true);

            _ContextMenuSymbol_ColumnsAutoFill = _ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Columns_AutoFill", 67), Main.CurrentTheme.ColumnAutoFill, null, ContextMenuSymbol_ColumnsAutoFill_Click);
            _ContextMenuSymbol_ColumnsAutoFill_Separator = _ContextMenuSymbol.AddSeparator();
            _ContextMenuSymbol_ColumnsSummary = _ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("ShowColumnsSummary", 0), Main.CurrentTheme.Columns_Summary_Icon, null, ContextMenuSymbol_ColumnsSummary_Click);
            _ContextMenuSymbol_ColumnsSummary_Separator = _ContextMenuSymbol.AddSeparator();
            _ContextMenuSymbol_Properties = _ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Properties", 12), Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, ContextMenuSymbol_Properties_Click);
        }

		protected virtual void ContextMenuSymbol_Opening(object sender, CancelEventArgs e)
		{
			// An empty grid cancels the menu, but the visibility settings below still run.
			if (CustomIGrid1.Rows.Count < 1)
			{
				e.Cancel = true;
			}

			bool isMultiSelection = GetGrid().IsGridInMultiSelectionMode();

            // In multi-selection the single-company items, their separators and the properties
            // item are hidden.
            _ContextMenuSymbol.ContextMenuSymbol_CompanyNameItem.Visible     = !isMultiSelection ;
            _ContextMenuSymbol.ContextMenuSymbol_OpenScreen.Visible          = !isMultiSelection ;
            _ContextMenuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible= !isMultiSelection ;
            _ContextMenuSymbol_ColumnsSummary_Separator.Visible              = !isMultiSelection ;
			_ContextMenuSymbol_Properties.Visible                            =!isMultiSelection ;

			_ContextMenuSymbol.LoadAvailableWatchlists();
		}
        private void ContextMenuSymbol_ColumnsAutoFill_Click(object sender, EventArgs e)
        {
            // Turns auto-fill back on and applies it immediately.
            _Properties.ColumnsAutoFill = true;

            DoResize();
        }

        private void ContextMenuSymbol_Properties_Click(object sender, EventArgs e)
        {
            OpenMarketReportPropertiesScreen();
        }

        private void ContextMenuSymbol_ColumnsSummary_Click(object sender, EventArgs e)
        {
            GridContainer.ChangeColumnsSummaryVisibility();
        }
        #endregion

        #region "Clone"

        public override bool ShowCloneScreenOption()
        {
            return true;
        }
        public override void CloneScreen()
        {
            UnAuthorizedFeatureReason unAuthorizedReason;
            // Cloning needs the screen feature and permission to open another screen of this type.
            // Either failure stops before a new screen is built.
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.MarketReportsScreen, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.MarketReportsScreen, this, unAuthorizedReason);
                return;
            }
            if (!DockableScreensService.Instance.IsAllowToOpenScreen(Type))
            {
                return;
            }

            // Properties refreshes _Properties from the UI before it is cloned. Assigning the
            // clone to the child runs SetProperties, so the child loads its report before it is
            // docked as a floating window.
            clsMarketReportProperties clonedProperties = (clsMarketReportProperties)clsPropertiesReadWrite.CloneProperties(Properties);

				var child = new MarketReportsScreen();
				clonedProperties.AutoLink = AutoLinkColor.None;
				child.Properties = clonedProperties;


            OpenDockableWindow(child, DockState.Float);
        }
        #endregion

        #region "QuoteHandler"

        public HashSet<string> QuoteSymbols()
        {
            // The symbols come from the current watchlist after IgnoreIndexes and
            // IgnoreUSAUnSupportedCompanies.
            return new HashSet<string>(WatchlistsService.Instance.GetWatchlist(_Properties.WatchlistID).IgnoreIndexes().IgnoreUSAUnSupportedCompanies().ToSymbols());
        }

        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> columns = new HashSet<string>();

            // For OneDay the request is the last trade time plus every grid column key except
            // symbol and long name, hidden columns included. Other intervals request the time
            // strategy field plus the measure fields of the current report type.
            if (MarketReportInterval == TechnicalStrategyInterval.Intervals.OneDay)
            {
                columns.Add(BasicFieldDefinition.LAST_TRADE_TIME);
                foreach (iGCol col in CustomIGrid1.Cols)
                {
                    if (col.Key != CompanyData_Symbol_Column.COLUMN_KEY && col.Key != CompanyData_LongName_Column.COLUMN_KEY)
                    {
                        columns.Add(col.Key);
                    }
                }
            }
            else
            {
                columns.Add(_ReportTimeColumnKeysDic[MarketReportInterval]);
                switch (_Properties.ReportType)
                {
                    //Top Movers,Top Losers,No Trade
                    case MarketReport_Type.TopMovers:
                    case MarketReport_Type.TopLosers:
                    case MarketReport_Type.NoTrade:
                        columns.Add(_ReportLastPriceColumnKeysDic[MarketReportInterval]);
                        columns.Add(_ReportChangePointColumnKeysDic[MarketReportInterval]);
                        columns.Add(_ReportChangePercentColumnKeysDic[MarketReportInterval]);
                        break;
                    //Top Volume
                    case MarketReport_Type.TopVolume:
                        columns.Add(_ReportVolumeColumnKeysDic[MarketReportInterval]);
                        columns.Add(_ReportLastPriceColumnKeysDic[MarketReportInterval]);
                        break;
                    //Top Value
                    case MarketReport_Type.TopValue:
                        columns.Add(_ReportValueColumnKeysDic[MarketReportInterval]);
                        columns.Add(_ReportLastPriceColumnKeysDic[MarketReportInterval]);
                        break;
                    //Top Trades
                    case MarketReport_Type.TopTrades:
                        columns.Add(_ReportTradesColumnKeysDic[MarketReportInterval]);
                        columns.Add(_ReportLastPriceColumnKeysDic[MarketReportInterval]);
                        break;
                }
            }

            //NeedColumns
            columns.Add(BasicFieldDefinition.LAST); //for detecting up or down trade
            columns.Add(BasicFieldDefinition.TOTAL_VOLUME);
            columns.Add(BasicFieldDefinition.DSPLY_NMRIC);
            columns.Add(BasicFieldDefinition.LONGNAME);
            columns.Add(BasicFieldDefinition.CURRENCY);
            columns.Add(BasicFieldDefinition.UNIT);
            columns.Add(BasicFieldDefinition.LOW);
            columns.Add(BasicFieldDefinition.HIGH);
            columns.Add(BasicFieldDefinition.CHANGE_POINT);
            columns.Add(BasicFieldDefinition.CHANGE_PERCENT);
            return columns;
        }

        public string QuoteFilterID()
        {
            // Every screen of this type returns the same filter id.
            return MODULE_ID;
        }

        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            try
            {
            // Updates that arrive after disposal or before the window handle exists are dropped.
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

                // Batching between BeginUpdate and EndUpdate keeps the grid from redrawing after
                // each quote.
                CustomIGrid1.BeginUpdate();

                foreach (QuoteMessage update in updates)
                {
                    HandleQuoteMessage(update);
                }
            }
            finally
            {
                CustomIGrid1.EndUpdate();
            }
        }

        #endregion

		#region "MarketSummaryHandler"
		public void MarketSummaryUpdated(MarketSummaryStreamerMessageInfo marketSummaryInfo)
		{
			// Summaries before the handle exists are dropped, and a handled summary rebuilds
			// inside one BeginUpdate and EndUpdate pair.
			if (IsHandleCreated)
			{
				try
				{
					CustomIGrid1.BeginUpdate();

					HandleMarketSummaryUpdate(marketSummaryInfo);
				}
				finally
				{
					CustomIGrid1.EndUpdate();
				}
            }
		}
		public void MarketSummaryStatusChanged(MarketSummaryStreamerMessageInfo marketSummaryInfo)
		{
	
		}
		#endregion
        
        public List<string> GetSelectedSymbols()
        {
            var symbols = new List<string>();
            if (CustomIGrid1 == null)
            {
                return symbols;
            }


            // In single-selection mode the result holds the current row's symbol, which is null
            // when the grid is empty.
            if (GetGrid().IsGridInMultiSelectionMode() == false)
            {
                symbols.Add(GetCompanySymbol());
                return symbols;
            }

            // Symbols from visible selected cells and from visible selected rows are both added
            // without de-duplication, so a symbol can appear more than once.
            if (CustomIGrid1.SelectedCells != null)
                foreach (iGCell cell in CustomIGrid1.SelectedCells)
                {
                    if (cell.Row.Visible)
                    {
                        string symbol = cell.RowKey;
                        if (string.IsNullOrEmpty(symbol) == false)
                        {
                            symbols.Add(symbol);
                        }
                    }
                }

            if (CustomIGrid1.SelectedRows != null)
                foreach (iGRow row in CustomIGrid1.SelectedRows)
                {
                    if (row.Visible)
                    {
                        var symbol = row.Key;
                        if (string.IsNullOrEmpty(symbol) == false)
                        {
                            symbols.Add(symbol);
                        }
                    }
                }

            return symbols;
        }

        #endregion

        #endregion



    }
}
