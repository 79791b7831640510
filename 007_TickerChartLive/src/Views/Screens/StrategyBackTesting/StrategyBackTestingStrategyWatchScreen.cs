/*
 * Shows a live grid of strategy signals for the back-testing watch screen. Each Reset appends
 * history rows from a background request, while parsed real-time pushes are inserted at the top.
 * Every row keeps its record object in the Unread column's AuxValue, and selection, painting,
 * filtering and the context menu all read it back from there. The shared recordInfo field holds
 * the row the context menu actions work on, and rowIndices caches a bottom-up count of visible
 * rows used for striping. Settings arrive through SetProperties or LoadDefault, and nothing is
 * subscribed or fetched until Reset runs.
 */
namespace TickerChartLive.Views.Screens.StrategyBackTesting
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Threading;
	using System.Windows.Forms;
	using Common;
	using Common.AsyncWorker;
	using Common.ServerLogger;
	using Common.Market;
	using global::EvteRio.Windows.iGridLib;
	using global::EvteRio.Windows.iGridLib.Collections;
	using global::EvteRio.Windows.iGridLib.ControlPaint;
	using global::EvteRio.Windows.iGridLib.Printing;
	using global::FenvoVo.CustomControls;
	using global::FenvoVo.CustomControls.CustomGridControl;
	using global::FenvoVo.CustomGridControl;
	using global::FenvoVo.Forms;
	using global::FenvoVo.Forms.MessageBox.Service;
	using global::FenvoVo.Menu.ContextMenu;
	using Services.ApplicationProperties;
	using Services.ApplicationsSharedMethods;
	using Services.AuthorizationSession;
	using TcAppSDataStore = Common.FormattingValuesUtilsForLive;
	using Services.Login;
	using Services.Screens;
	using Services.BackTesting;
	using Services.Grid;
	using Services.AvailableColumns;
	using Services.Markets;
	using Services.TextTranslation;
	using Services.Watchlist;
	using Views.Controls.ContextMenu;
	using Views.Dialogs.BackTesting;
	using Views.Screens.TickerChartDockContent;
	using TickerChartDocking.Docking;
	using ObtaRia;
	using TickerChartLive_Properties;

	/// <summary>
	/// Dockable screen that also acts as a strategy subscriber: the constructor registers it with
	/// cls_StrategyBackTesting_Operation and the Disposed handler removes it. Every public event is
	/// raised from this class only, and only after a null check on the backing delegate.
	/// </summary>
	public class StrategyBackTestingStrategyWatchScreen: TCDockContent, IScreen, IStrategyBackTesting_Strategy, IContextMenuInfo
	{
		#region Event Declarations
		/// <summary>
		/// Raised by ChangedRow whenever a row becomes current, with the symbol, strategy ID and
		/// interval taken from that row's record, so linked screens can follow the selection.
		/// </summary>
		public delegate void StrategyBackTesting_StrategyWatch_StrategyChangedEventHandler(string symbol, string strategyID, string interval);
		private StrategyBackTesting_StrategyWatch_StrategyChangedEventHandler StrategyBackTesting_StrategyWatch_StrategyChangedEvent;
        /// <summary>
        /// Each accessor below reads the delegate, builds the combined or reduced delegate, and
        /// publishes it with Interlocked.CompareExchange. It retries whenever another thread
        /// changed the field in between, so concurrent subscribers are never lost.
        /// </summary>
        public event StrategyBackTesting_StrategyWatch_StrategyChangedEventHandler StrategyChanged
        {
            add
            {
                // Starting snapshot for the compare-and-swap loop; the loop exits only when the
                // field still held this snapshot at the moment of the exchange.
                StrategyBackTesting_StrategyWatch_StrategyChangedEventHandler eventHandler = this.StrategyBackTesting_StrategyWatch_StrategyChangedEvent;
                StrategyBackTesting_StrategyWatch_StrategyChangedEventHandler current;
                do
                {
                    current = eventHandler;
                    StrategyBackTesting_StrategyWatch_StrategyChangedEventHandler value2 = (StrategyBackTesting_StrategyWatch_StrategyChangedEventHandler)Delegate.Combine(current, value);
                    eventHandler = Interlocked.CompareExchange<StrategyBackTesting_StrategyWatch_StrategyChangedEventHandler>(ref this.StrategyBackTesting_StrategyWatch_StrategyChangedEvent, value2, current);
                }
                while (eventHandler != current);
            }
            // Same retry loop as add, but uses Delegate.Remove; removing a handler that was never
            // added leaves the list unchanged.
            remove
            {
                StrategyBackTesting_StrategyWatch_StrategyChangedEventHandler eventHandler = this.StrategyBackTesting_StrategyWatch_StrategyChangedEvent;
                StrategyBackTesting_StrategyWatch_StrategyChangedEventHandler current;
                do
                {
                    current = eventHandler;
                    StrategyBackTesting_StrategyWatch_StrategyChangedEventHandler value2 = (StrategyBackTesting_StrategyWatch_StrategyChangedEventHandler)Delegate.Remove(current, value);
                    eventHandler = Interlocked.CompareExchange<StrategyBackTesting_StrategyWatch_StrategyChangedEventHandler>(ref this.StrategyBackTesting_StrategyWatch_StrategyChangedEvent, value2, current);
                }
                while (eventHandler != current);
            }
        }

		/// <summary>
		/// Raised at the start of Reset, before the grid is cleared, so listeners can reload their
		/// report alongside this screen.
		/// </summary>
		public delegate void StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler();
		private StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler StrategyBackTesting_Strategy_StrategyLoadReportRequestedEvent;
        public event StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler StrategyLoadReportRequested
        {
            add
            {
                StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler eventHandler = this.StrategyBackTesting_Strategy_StrategyLoadReportRequestedEvent;
                StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler current;
                do
                {
                    current = eventHandler;
                    StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler value2 = (StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler)Delegate.Combine(current, value);
                    eventHandler = Interlocked.CompareExchange<StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler>(ref this.StrategyBackTesting_Strategy_StrategyLoadReportRequestedEvent, value2, current);
                }
                while (eventHandler != current);
            }
            remove
            {
                StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler eventHandler = this.StrategyBackTesting_Strategy_StrategyLoadReportRequestedEvent;
                StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler current;
                do
                {
                    current = eventHandler;
                    StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler value2 = (StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler)Delegate.Remove(current, value);
                    eventHandler = Interlocked.CompareExchange<StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler>(ref this.StrategyBackTesting_Strategy_StrategyLoadReportRequestedEvent, value2, current);
                }
                while (eventHandler != current);
            }
        }
		
		/// <summary>
		/// Raised from the context menu with the strategy's DataInterval, a fixed target screen
		/// name, and the strategy ID of the row under the menu.
		/// </summary>
		public delegate void ShowStrategiesPerformanceRequestedEventHandler(string interval, string strategyWatchlistID, string strategyId);
		private ShowStrategiesPerformanceRequestedEventHandler ShowStrategiesPerformanceRequestedEvent;
        public event ShowStrategiesPerformanceRequestedEventHandler ShowStrategiesPerformanceRequested
        {
            add
            {
                ShowStrategiesPerformanceRequestedEventHandler eventHandler = this.ShowStrategiesPerformanceRequestedEvent;
                ShowStrategiesPerformanceRequestedEventHandler current;
                do
                {
                    current = eventHandler;
                    ShowStrategiesPerformanceRequestedEventHandler value2 = (ShowStrategiesPerformanceRequestedEventHandler)Delegate.Combine(current, value);
                    eventHandler = Interlocked.CompareExchange<ShowStrategiesPerformanceRequestedEventHandler>(ref this.ShowStrategiesPerformanceRequestedEvent, value2, current);
                }
                while (eventHandler != current);
            }
            remove
            {
                ShowStrategiesPerformanceRequestedEventHandler eventHandler = this.ShowStrategiesPerformanceRequestedEvent;
                ShowStrategiesPerformanceRequestedEventHandler current;
                do
                {
                    current = eventHandler;
                    ShowStrategiesPerformanceRequestedEventHandler value2 = (ShowStrategiesPerformanceRequestedEventHandler)Delegate.Remove(current, value);
                    eventHandler = Interlocked.CompareExchange<ShowStrategiesPerformanceRequestedEventHandler>(ref this.ShowStrategiesPerformanceRequestedEvent, value2, current);
                }
                while (eventHandler != current);
            }
        }

		/// <summary>
		/// Same argument order as the other view requests: interval first, then the fixed screen
		/// name, then the strategy ID.
		/// </summary>
		public delegate void ShowComanyPerformanceRequestedEventHandler(string interval, string strategyWatchlistID, string strategyId);
		private ShowComanyPerformanceRequestedEventHandler ShowComanyPerformanceRequestedEvent;
        public event ShowComanyPerformanceRequestedEventHandler ShowComanyPerformanceRequested
        {
            add
            {
                ShowComanyPerformanceRequestedEventHandler eventHandler = this.ShowComanyPerformanceRequestedEvent;
                ShowComanyPerformanceRequestedEventHandler current;
                do
                {
                    current = eventHandler;
                    ShowComanyPerformanceRequestedEventHandler value2 = (ShowComanyPerformanceRequestedEventHandler)Delegate.Combine(current, value);
                    eventHandler = Interlocked.CompareExchange<ShowComanyPerformanceRequestedEventHandler>(ref this.ShowComanyPerformanceRequestedEvent, value2, current);
                }
                while (eventHandler != current);
            }
            remove
            {
                ShowComanyPerformanceRequestedEventHandler eventHandler = this.ShowComanyPerformanceRequestedEvent;
                ShowComanyPerformanceRequestedEventHandler current;
                do
                {
                    current = eventHandler;
                    ShowComanyPerformanceRequestedEventHandler value2 = (ShowComanyPerformanceRequestedEventHandler)Delegate.Remove(current, value);
                    eventHandler = Interlocked.CompareExchange<ShowComanyPerformanceRequestedEventHandler>(ref this.ShowComanyPerformanceRequestedEvent, value2, current);
                }
                while (eventHandler != current);
            }
        }
        
		/// <summary>
		/// Raised by the Strategy History menu item; its arguments come from the strategy looked up
		/// by ID, not from the row's own interval.
		/// </summary>
		public delegate void ShowStrategyHistoryRequestedEventHandler(string interval, string strategyWatchlistID, string strategyId);
		private ShowStrategyHistoryRequestedEventHandler ShowStrategyHistoryRequestedEvent;
        public event ShowStrategyHistoryRequestedEventHandler ShowStrategyHistoryRequested
        {
            add
            {
                ShowStrategyHistoryRequestedEventHandler eventHandler = this.ShowStrategyHistoryRequestedEvent;
                ShowStrategyHistoryRequestedEventHandler current;
                do
                {
                    current = eventHandler;
                    ShowStrategyHistoryRequestedEventHandler value2 = (ShowStrategyHistoryRequestedEventHandler)Delegate.Combine(current, value);
                    eventHandler = Interlocked.CompareExchange<ShowStrategyHistoryRequestedEventHandler>(ref this.ShowStrategyHistoryRequestedEvent, value2, current);
                }
                while (eventHandler != current);
            }
            remove
            {
                ShowStrategyHistoryRequestedEventHandler eventHandler = this.ShowStrategyHistoryRequestedEvent;
                ShowStrategyHistoryRequestedEventHandler current;
                do
                {
                    current = eventHandler;
                    ShowStrategyHistoryRequestedEventHandler value2 = (ShowStrategyHistoryRequestedEventHandler)Delegate.Remove(current, value);
                    eventHandler = Interlocked.CompareExchange<ShowStrategyHistoryRequestedEventHandler>(ref this.ShowStrategyHistoryRequestedEvent, value2, current);
                }
                while (eventHandler != current);
            }
        }
		
		/// <summary>
		/// Raised by the Chart menu item once the row's strategy ID resolves to a known strategy.
		/// </summary>
		public delegate void ShowChartRequestedEventHandler(string interval, string strategyWatchlistID, string strategyId);
		private ShowChartRequestedEventHandler ShowChartRequestedEvent;
        public event ShowChartRequestedEventHandler ShowChartRequested
        {
            add
            {
                ShowChartRequestedEventHandler eventHandler = this.ShowChartRequestedEvent;
                ShowChartRequestedEventHandler current;
                do
                {
                    current = eventHandler;
                    ShowChartRequestedEventHandler value2 = (ShowChartRequestedEventHandler)Delegate.Combine(current, value);
                    eventHandler = Interlocked.CompareExchange<ShowChartRequestedEventHandler>(ref this.ShowChartRequestedEvent, value2, current);
                }
                while (eventHandler != current);
            }
            remove
            {
                ShowChartRequestedEventHandler eventHandler = this.ShowChartRequestedEvent;
                ShowChartRequestedEventHandler current;
                do
                {
                    current = eventHandler;
                    ShowChartRequestedEventHandler value2 = (ShowChartRequestedEventHandler)Delegate.Remove(current, value);
                    eventHandler = Interlocked.CompareExchange<ShowChartRequestedEventHandler>(ref this.ShowChartRequestedEvent, value2, current);
                }
                while (eventHandler != current);
            }
        }
		#endregion
		
        #region Variables Declerations
		
		private string watchID;
		private string sectorID;
		/// <summary>
		/// Recomputed each time WatchListId or SectorId is set, so it reflects whichever of the two
		/// was assigned most recently together with the other's current value.
		/// </summary>
		private List<string> subscribedSymbols = new List<string>();
		/// <summary>
		/// Owns the list of watched strategies, topic subscriptions and the history fetch; it is
		/// created first in the constructor because later steps and Reset depend on it.
		/// </summary>
		private cls_StrategiesWatchOperation StrategiesWatchOperation;
		/// <summary>
		/// Current screen settings, replaced wholesale by SetProperties, LoadDefault and the
		/// Properties dialog rather than edited field by field from outside.
		/// </summary>
		public clsBackTesting_Screen_StrategyWatch_Properties _Properties;
		private GridLayoutInfo gridLayout;
		private cls_StrategyWatch_Filter strategyWatchFilter;
		internal CustomGrid myGrid;
		/// <summary>
		/// Fill-docked overlay shown while the history request runs; LoadHistoricalData hides it in
		/// a finally block, so it clears even when the fetch fails.
		/// </summary>
		private CustomLoadingPanel socketLoadingPanel;
		internal NoteBarControl noteFilter;
		/// <summary>
		/// Grid row under the mouse, set by IGrid1_MouseMove; -1 until the mouse first passes over
		/// a row. It chooses the hover image in the Unread column.
		/// </summary>
		private int mouseOveredRowIndex = -1;
		/// <summary>
		/// Last mouse position over the grid in client coordinates; both the hover test and the
		/// context menu use it to find the column or cell the user pointed at.
		/// </summary>
		private Point mouseOveredCellPoint = default(Point);
		public Dictionary<string, CustomGridButton> Buttons = new Dictionary<string, CustomGridButton>();
		/// <summary>
		/// Serialises PushRealTimeData so two pushes never build and insert rows at the same time.
		/// </summary>
		private object _realtimeLockObject = new object();
		/// <summary>
		/// Maps a row Key to its position counted from the bottom among visible rows, rebuilt by
		/// IGrid1_RowVisibilityChanged and read by the striping code.
		/// </summary>
		private Dictionary<string, int> rowIndices = new Dictionary<string, int>();
		private ContextMenuSymbolControl ContextMenuStrip_Symbol;
		private FlatContextMenuSubItem ContextMenuSymbol_ViewInSubmenu;
		private FlatContextMenuSubItem ContextMenuSymbol_ViewInStrategiesPerformance;
		private FlatContextMenuSubItem ContextMenuSymbol_ViewInCompaniesPerformance;
		private FlatContextMenuSubItem ContextMenuSymbol_ViewInChart;
		private FlatContextMenuSubItem ContextMenuSymbol_ViewInHistoricalData;
		private global::FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator ContextMenuSymbol_ViewInSubmenu_Separator;
		public FlatContextMenuSubItem ContextMenuSymbol_AddAlert;
		public global::FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator ContextMenuSymbol_AddAlert_Separator;
		private FlatContextMenuSubItem ContextMenuSymbol_ShowThisStrategy;
		private FlatContextMenuSubItem ContextMenuSymbol_HideThisStrategy;
		private FlatContextMenuSubItem ContextMenuSymbol_ShowAllStrategies;
		private FlatContextMenuSubItem ContextMenuSymbol_ShowThisCompany;
		private FlatContextMenuSubItem ContextMenuSymbol_HideThisCompany;
		private FlatContextMenuSubItem ContextMenuSymbol_ShowAllCompanies;
		private FlatContextMenuSubItem ContextMenuSymbol_ShowAllEnterSignals;
		private FlatContextMenuSubItem ContextMenuSymbol_ShowAllExitSignals;
		private FlatContextMenuSubItem ContextMenuSymbol_ShowAllSignals;
		private global::FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator ContextMenuSymbol_ShowThisStrategy_Separator;
		private global::FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator ContextMenuSymbol_ShowThisCompany_Separator;
		private global::FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator ContextMenuSymbol_ShowAllSignals_Separator;
		private global::FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator ContextMenuSymbol_ShowAllData_Separator;
		private FlatContextMenuSubItem ContextMenuSymbol_ShowAllData;
		private FlatContextMenuSubItem ContextMenuColumn_ColumnsAutoResize;
		private FlatContextMenuSubItem ContextMenuColumn_GridColors;
		private FlatContextMenuSubItem ContextMenuColumn_BackTestingProperties;
		private FlatContextMenuSubItem ContextMenuColumn_Properties;
		private global::FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator ContextMenuColumn_ColumnsAutoResize_Separator;
		/// <summary>
		/// Kept so the queued history request stays reachable after Reset hands it to the async
		/// worker.
		/// </summary>
		private Common.AsyncWorker.clsRequestInfo _asyncRequestInfo;
		private iGPrintManager MyPrintManager = new iGPrintManager();
		private System.ComponentModel.IContainer components;
		#endregion
        #region Properties
		public override ScreenType Type
        {
            get
            {
                return ScreenType.StrategyBackTestingWatchlist;
            }
        }
        
        public override Size DefaultSize
		{
			get
			{
				return new Size(1020, 750);
			}
		}
		
		public override string GetWatchlistID()
		{
			return this.watchID;
		}
		
		/// <summary>
		/// Both checks must pass: the back-testing feature must be authorised, and the number of
		/// open screens of this type must be within the limit.
		/// </summary>
		protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.
                    IsAuthorized(Common.FeatureType.StrategiesBackTesting))
                {
                    return false;
                }
                
                // Check if exceeds the maximum allowed of open screens
                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                {
                    return false;
                }
                
                return true;
            }
        }
        #endregion
        
        #region Functions
		protected override string GetPersistString()
        {
            // Persist key combines the full type name and the window GUID with a colon, so each
            // open instance restores to its own saved layout.
            return this.GetType().ToString() + ":" + this.WindowGUID;
        }
		
		public override IWindowTitleInfo GetWindowTitleInfo()
        {
            // Uses the user's custom title when it is non-empty; otherwise falls back to the
            // translated default title.
            WindowTitleInfo info = new WindowTitleInfo();
            info.Title = new WindowTitleTextItem(this.CustomTitle);
            if (string.IsNullOrEmpty(info.Title.Text))
            {
                info.Title = new WindowTitleTextItem(GetWindowTitle());
            }
            return info;
        }
        
        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText(
                ApplicationControlIDs.FORM_StrategyWatchlist_Title, 0);
        }
		
		public string WatchListId
		{
			get
			{
				return this.watchID;
			}
			set
			{
				// Setting the ID immediately rebuilds SubscribedSymbols from the watchlist
				// service, so assign it only once the watchlist exists.
				this.watchID = value;
				this.UpdateSubscribedSymbols();
			}
		}
		
		public string SectorId
		{
			get
			{
				return this.sectorID;
			}
			set
			{
				this.sectorID = value;
				this.UpdateSubscribedSymbols();
			}
		}
		
		public List<string> SubscribedSymbols
		{
			get
			{
				return this.subscribedSymbols;
			}
		}
		
		private void UpdateSubscribedSymbols()
		{
			// Replaces the list object rather than filling it, so callers holding the old
			// SubscribedSymbols list keep the previous symbols.
			this.subscribedSymbols =
				WatchlistsService.Instance.GetWatchlist(this.WatchListId).GetSector(this.SectorId).ToSymbols();
		}
		
		public clsProperties Properties
		{
			get
			{
				return this.GetProperties();
			}
			set
			{
				// The setter casts to the strategy-watch properties type, so passing any other
				// clsProperties subtype throws InvalidCastException, which SetProperties never
				// sees.
				this.SetProperties((clsBackTesting_Screen_StrategyWatch_Properties)value);
			}
		}
		
		private clsBackTesting_Screen_StrategyWatch_Properties GetProperties()
		{
			try
			{
				// Refreshes the GUID, tab settings and grid layout on the live properties object
				// before returning it, so the caller receives the same instance the screen keeps
				// using.
				this._Properties.WindowGUID = this.WindowGUID;
				
				this.GetTabProperties(this._Properties);
				// Captures the current column widths and order from the grid, so saved properties
				// reflect any changes the user made by dragging.
				this._Properties.IGridLayout = this.gridLayout.Layout;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}

			return this._Properties;
		}
		
		private void SetProperties(clsBackTesting_Screen_StrategyWatch_Properties lProperties)
		{
			try
			{
				// If app theme is changed, then the theme colors should be set into properties
				if (ApplicationStateService.Instance.ApplicationProperties.ScreenTheme !=
				    ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme)
				{
					lProperties.SetThemeColors();
				}

				this._Properties = lProperties;
				
				this.SetTabProperties(this._Properties);
				this.LoadProperties(this._Properties);
				// The saved grid layout is applied last so it overrides the columns and order that
				// LoadProperties has just rebuilt from VisibleColumns.
				this.gridLayout.Layout = this._Properties.IGridLayout;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void OnDisposed(object sender, EventArgs eventArgs)
		{
			// Unregisters from the back-testing operation so it stops calling into this disposed
			// screen.
			cls_StrategyBackTesting_Operation.Instance.RemoverStrategySubscriber(this);
		}
		
		
		#region Constructor

		//Constructor
		public StrategyBackTestingStrategyWatchScreen()
		{
			try
			{
				// The order below matters: the grid is created in InitDesigner before anything
				// touches myGrid, default properties are read before the filter and LoadProperties
				// use them, and the subscriber is registered last. Any exception is logged, and
				// the screen is left partly built.
				this.StrategiesWatchOperation = new cls_StrategiesWatchOperation(this);
				
				// Creates the component container and wires the Disposed and Shown handlers before
				// the controls exist.
				this.InitializeComponent();
				this.InitDesigner();
				
				//Set docking area
				this.DockAreas = DockAreas.Document | DockAreas.DockBottom | DockAreas.DockTop
					| DockAreas.DockLeft | DockAreas.DockRight;
				
				this.ShowIcon = false;
				this.ShowInTaskbar = false;
				
				// Applies application-wide grid settings to the grid that InitDesigner just
				// created; called before InitDesigner it would receive a null grid.
				TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.ApplyApplicationProperties(this.myGrid);
				
				// Starts from default properties; saved settings arrive later through the
				// Properties setter.
				this._Properties = (clsBackTesting_Screen_StrategyWatch_Properties)clsPropertiesReadWrite.
					ReadDefaultProperties(typeof(clsBackTesting_Screen_StrategyWatch_Properties));
				
				this.strategyWatchFilter = new cls_StrategyWatch_Filter(this);
				this.SetControlsDirection();
				this.SetControlsText();
				// GridLayoutInfo wraps the grid, so it must be built after InitDesigner and before
				// GetProperties or SetProperties read or write Layout.
				this.gridLayout = new GridLayoutInfo(this.myGrid);
				this.BuildContextMenu();
				// Builds the columns from the default VisibleColumns and applies the row height
				// and colours before any data arrives.
				this.LoadProperties(_Properties);
				
				TickerChartLive.Services.BackTesting.cls_StrategyBackTesting_Operation.Instance.RegisterStrategySubscriber(this);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		#region Designer
		private void InitDesigner()
        {
            try
            {
            	// Grid event handlers are attached before BeginInit so no painting, formatting or
            	// mouse event is missed once the grid shows.
            	this.socketLoadingPanel = new CustomLoadingPanel();
            	this.myGrid = new CustomGrid();
            	this.myGrid.CellDynamicFormatting += new EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventHandler(IGrid1_CellDynamicFormatting);
            	this.myGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(IGrid1_KeyUp);
            	this.myGrid.CustomDrawCellForeground += new EvteRio.Windows.iGridLib.iGCustomDrawCellEventHandler(IGrid1_CustomDrawCellForeground);
            	this.myGrid.MouseMove += new System.Windows.Forms.MouseEventHandler(IGrid1_MouseMove);
            	this.myGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(IGrid1_MouseDown);
            	this.myGrid.CellMouseUp += new EvteRio.Windows.iGridLib.iGCellMouseUpEventHandler(IGrid1_CellMouseUp);
            	this.myGrid.RowHeightChanging += new EvteRio.Windows.iGridLib.iGRowHeightEventHandler(IGrid1_RowHeightChanging);
            	this.myGrid.RowDividerDoubleClick += new EvteRio.Windows.iGridLib.iGRowDividerDoubleClickEventHandler(IGrid1_RowDividerDoubleClick);
            	this.myGrid.CustomDrawCellGetWidth += new EvteRio.Windows.iGridLib.iGCustomDrawCellGetWidthEventHandler(IGrid1_CustomDrawCellGetWidth);
            	this.noteFilter = new NoteBarControl();
            	this.noteFilter.PerformAction += new EventHandler(noteFilter_PerformAction);
            	// BeginInit/EndInit and SuspendLayout/ResumeLayout batch the property changes
            	// below so the grid and form lay out once.
            	this.myGrid.BeginInit();
            	this.SuspendLayout();
            	
            	// socketLoadingPanel
            	this.socketLoadingPanel.Location = new Point(0, 0);
            	this.socketLoadingPanel.Dock = DockStyle.Fill;
            	// 
            	// myGrid
            	// 
            	this.myGrid.Dock = DockStyle.Fill;
            	this.myGrid.GridLines.ExtendMode = iGGridLinesMode.None;
            	this.myGrid.Header.Appearance = iGControlPaintAppearance.Office2007;
            	this.myGrid.Header.DrawSystem = false;
            	this.myGrid.Header.Height = 15;
            	this.myGrid.HotTracking = false;
            	// Flags keep the default layout behaviour and add the selection plus sign and
            	// header menu visibility queries.
            	this.myGrid.LayoutObject.Flags = iGLayoutFlags.Default | iGLayoutFlags.ShowSelPlus | iGLayoutFlags.AskHeaderMenuVisibility;
            	this.myGrid.Location = new System.Drawing.Point(5, 33);
            	this.myGrid.Name = "myGrid";
            	this.myGrid.PageCapacity = 300;
            	this.myGrid.RowHeader.Appearance = iGControlPaintAppearance.Office2007;
            	this.myGrid.RowHeader.DrawSystem = false;
            	// LoadProperties later sets RowHeader.Visible to false, so the row header stays
            	// hidden once properties are loaded.
            	this.myGrid.RowHeader.Visible = true;
            	this.myGrid.RowHeader.Width = 19;
            	this.myGrid.ScrollBarSettings.Appearance = iGControlPaintAppearance.Office2007;
            	this.myGrid.ScrollBarSettings.UseXPStyles = false;
            	// Multi-extended selection allows several rows at once, which the context menu
            	// detects to hide the single-row actions.
            	this.myGrid.SelectionMode = iGSelectionMode.MultiExtended;
            	this.myGrid.ShowHorizontalGridlines = true;
            	this.myGrid.ShowVerticalGridlines = true;
            	this.myGrid.SingleClickEdit = true;
            	this.myGrid.Size = new System.Drawing.Size(630, 252);
            	this.myGrid.TabIndex = 4;
            	this.myGrid.TreeCol = null;
            	this.myGrid.ShowHLastRowLine = true;
            	this.myGrid.HorizontalLastRowColor = Main.CurrentTheme.Grid_Gridlines_Horizontal_Color;
            	this.myGrid.SortByLevels = true;
            	this.myGrid.EndInit();
            	
            	// noteFilter
            	this.noteFilter.Dock = DockStyle.Bottom;
            	this.noteFilter.Location = new Point(0, 425);
            	this.noteFilter.Name = "noteFilter";
            	this.noteFilter.Size = new Size(674, 20);
            	this.noteFilter.TabIndex = 30;
            	// Hidden until the filter class shows it, telling the user that rows are filtered
            	// and offering a show-all action.
            	this.noteFilter.Visible = false;

            	// 
            	// MDI_Child_StrategyBackTesting_StrategyWatch
            	// 
            	this.BackColor = Main.CurrentTheme.ChildForm_BackColor;
            	// Controls are added loading panel first, then grid, then note bar; in WinForms
            	// the later ones are docked first, so the bottom note bar keeps its strip and the
            	// fill-docked loading panel, added first, sits in front of the grid.
            	this.Controls.Add(this.socketLoadingPanel);
            	this.Controls.Add(this.myGrid);
            	this.Controls.Add(this.noteFilter);
            	this.ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
		}
		#endregion
		
		#region SetControlsDirection
		private void SetControlsDirection()
		{
			try
			{
				// Set the direction of the all controls to RTL if the application is arabic
				if (!GlobalFlags.IsArabic)
				{
					return;
				}
				
				this.RightToLeft = RightToLeft.Yes;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		#endregion
		
		#region SetControlsText
		private void SetControlsText()
		{
			try
			{
				// Sets the note bar's message and its clickable action text; clicking the action
				// runs noteFilter_PerformAction, which shows all data.
				this.noteFilter.NoteMessage = TcTextTranslation.ArabizingFormText(
			    	ApplicationControlIDs.NOTE_StrategyWatch_NoteFilter0, 
			    	39);
				this.noteFilter.ActionMessage = TcTextTranslation.ArabizingFormText(
						ApplicationControlIDs.NOTE_StrategyWatch_NoteFilter1, 
						40);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		#endregion
		
		#region LoadHistoricalRecords
		public void LoadHistoricalRecords(List<clsStrategyWatchRecordInfo> lstHistoricalData)
		{
			try
			{
				// Filters are cleared before loading so every history row is evaluated against a
				// fresh, unfiltered state.
				strategyWatchFilter.ShowAllStrategiesAndCompaniesAndSignals();
				
				// A null list still leaves the filters cleared and the notification count reset by
				// the call after the try block.
				if (lstHistoricalData == null)
				{
					return;
				}
				
				for (int i = 0; i < lstHistoricalData.Count; i++)
				{
					clsStrategyWatchRecordInfo tmpRecordInfo = lstHistoricalData[i];
					// Any rowIndex other than 0 appends, so history rows keep the order the list
					// gives them, below any real-time rows already inserted at the top.
					this.AddNewRowToGrid(-1, tmpRecordInfo);
				}
				
				// The first row is selected and made current, and ChangedRow then marks it read
				// and raises StrategyChanged so linked views follow it.
				if (myGrid.Rows.Count > 0)
				{
					myGrid.Rows[0].Selected = true;
					myGrid.Rows[0].EnsureVisible();
					myGrid.CurRowIndex = myGrid.Rows[0].Index;
					this.ChangedRow();
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
			
			// Runs outside the try, so the notification counter resets even when loading a row
			// threw.
			StrategyBackTestingDialog.Instance.btnStrategyWatch.ResetNotificatons();
		}
		
		/// <summary>
		/// Record the context menu actions work on; GetCompanySymbol and ContextMenu_Opening both
		/// overwrite it, and whichever ran last decides which row Add Alert, Show/Hide and View In
		/// use.
		/// </summary>
		private clsStrategyWatchRecordInfo recordInfo;
		private void AddNewRowToGrid(int rowIndex, clsStrategyWatchRecordInfo tmpRecordInfo)
		{
			iGRow newRow = null;
			// A rowIndex of exactly 0 inserts at the top, which is what real-time pushes use; any
			// other value, such as the -1 used for history, appends at the bottom.
			if (rowIndex == 0)
			{
				newRow = myGrid.Rows.Insert(0);
			}
			else
			{
				newRow = myGrid.Rows.Add();
			}
			// The key is the row count after adding, so rows get keys 1, 2, 3 in arrival order no
			// matter where they are placed. Keys stay unique because rows leave the grid only
			// through Rows.Clear in Reset, after which numbering restarts.
			newRow.Key = myGrid.Rows.Count.ToString();

			// Unread Column
			if (myGrid.Cols.KeyExists(articlesColumns.STGWATCH_UNREAD))
			{
				newRow.Cells[articlesColumns.STGWATCH_UNREAD].Value = "";
				// The Unread cell's AuxValue is the single place a row's record lives; selection,
				// painting, filtering and the context menu all read the record back from here.
				newRow.Cells[articlesColumns.STGWATCH_UNREAD].AuxValue = tmpRecordInfo;
			}
			
			// Time Column
			if (myGrid.Cols.KeyExists(articlesColumns.STGWATCH_TIME))
			{
				// EventDateTime is expected as a date part and a time part separated by one space,
				// with the date part in yyyyMMdd form.
				string[] dateTime = tmpRecordInfo.EventDateTime.Split(' ');
				if (dateTime.Length == 2)
				{
					// For today's events the time part is shown, unless it is all zeros, in which
					// case the date part is used instead. Older events show only the date part,
					// and a value without exactly one space is shown unchanged.
					if (dateTime[0] == ConversionUtils.ToString(AuthorizationSessionService.Instance.CurrentServerDate.Date, "yyyyMMdd"))
					{
						newRow.Cells[articlesColumns.STGWATCH_TIME].Value = (dateTime[1] == "00000000") ? dateTime[0] : dateTime[1];
					}
					else
					{
						newRow.Cells[articlesColumns.STGWATCH_TIME].Value = dateTime[0];
					}
				}
				else
				{
					newRow.Cells[articlesColumns.STGWATCH_TIME].Value = tmpRecordInfo.EventDateTime;
				}
			}
			
			// Strategy Column
			if (myGrid.Cols.KeyExists(articlesColumns.STGWATCH_STRATEGY))
			{
				// Strategy titles are looked up by ID from the operation singleton, with
				// right-to-left direction enforced in Arabic mode.
				newRow.Cells[articlesColumns.STGWATCH_STRATEGY].Value =
					TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic,
					                                                      cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(tmpRecordInfo.StrategyID));
			}
			
			// Symbol Column
			if (myGrid.Cols.KeyExists(articlesColumns.STGWATCH_COMPANY))
			{
				CompanyRowInfo companyInfo = MarketsInfoService.Instance.
					GetCompanyInfo(tmpRecordInfo.CompanySymbol);
				// An unknown company makes the method return here, so the later cells, the filter
				// evaluation and the striping rebuild do not run for this row.
				if (companyInfo == null)
				{
					return;
				}
				
				// Displays the symbol without its market abbreviation, formatted like other symbol
				// fields for that company.
				newRow.Cells[articlesColumns.STGWATCH_COMPANY].Value = TcAppSDataStore.Instance.FormatField(DataStoreFieldNames.Symbol, companyInfo.SymbolWithoutAbrv, tmpRecordInfo.CompanySymbol);
			}
			
			// CompanyName Column
			if (myGrid.Cols.KeyExists(articlesColumns.STGWATCH_COMPANYNAME))
			{
				newRow.Cells[articlesColumns.STGWATCH_COMPANYNAME].Value = MarketsInfoService.Instance.
					GetCompanyName(tmpRecordInfo.CompanySymbol);
			}
			
			// Interval Column
			if (myGrid.Cols.KeyExists(articlesColumns.STGWATCH_INTERVAL))
			{
				newRow.Cells[articlesColumns.STGWATCH_INTERVAL].Value =
					cls_StrategyBackTesting_Operation.GetIntervalText(tmpRecordInfo.Interval);
			}
			
			// ActionType Column
			if (myGrid.Cols.KeyExists(articlesColumns.STGWATCH_ACTIONTYPE))
			{
				newRow.Cells[articlesColumns.STGWATCH_ACTIONTYPE].Value =
					cls_StrategyBackTesting_Operation.GetSignalType(tmpRecordInfo.BackTestingSignalType);
			}
			
			// ActionStatus Column
			if (myGrid.Cols.KeyExists(articlesColumns.STGWATCH_ACTIONSTATUS))
			{
				// The status text is a format string into which the signal type's text is
				// inserted, so the status reads in terms of enter or exit.
				newRow.Cells[articlesColumns.STGWATCH_ACTIONSTATUS].Value =
					string.Format(cls_StrategyBackTesting_Operation.GetSignalStatus(tmpRecordInfo.BackTestingSignalStatus),
					              cls_StrategyBackTesting_Operation.GetSignalType(tmpRecordInfo.BackTestingSignalType));
			}
			
			// ActionPrice Column
			if (myGrid.Cols.KeyExists(articlesColumns.STGWATCH_ACTIONPRICE))
			{
				newRow.Cells[articlesColumns.STGWATCH_ACTIONPRICE].Value = tmpRecordInfo.Price;
			}
			
			// ChangePct Column
			if (myGrid.Cols.KeyExists(articlesColumns.STGWATCH_CHANGEPCT))
			{
				// Change percent is converted to text and formatted by the shared data-store
				// formatter for the company, which may differ from the raw number.
				newRow.Cells[articlesColumns.STGWATCH_CHANGEPCT].Value =
					TcAppSDataStore.Instance.FormatField(DataStoreFieldNames.ChangePct,
					                            ConversionUtils.ToString(tmpRecordInfo.ChangePct), tmpRecordInfo.CompanySymbol);
			}

			// BarsCount Column
			if (myGrid.Cols.KeyExists(articlesColumns.STGWATCH_BARSCOUNT))
			{
				newRow.Cells[articlesColumns.STGWATCH_BARSCOUNT].Value = tmpRecordInfo.BarsCount;
			}
			
			// Action
			if (myGrid.Cols.KeyExists(articlesColumns.STGWATCH_ACTION))
			{
				// Signals with a type show the translated exit reason; records whose type is None
				// show the generic Action caption instead.
				newRow.Cells[articlesColumns.STGWATCH_ACTION].Value = tmpRecordInfo.BackTestingSignalType != enumBackTestingSignalType.None ? cls_StrategyBackTesting_Operation.Instance.GetActionStopTranslatedReason(tmpRecordInfo.ExitReason) : TcTextTranslation.ArabizingFormText(ApplicationControlIDs.GRID_Columns_Action, 27);
			}
			
			// The filter decides the new row's visibility from its record, so the row immediately
			// respects any active Show/Hide filter.
			strategyWatchFilter.EvaluateConditions(newRow, tmpRecordInfo);
			
			// Striping indices are rebuilt after each row is added, because a new row and its
			// visibility change the count of visible rows.
			this.IGrid1_RowVisibilityChanged();
		}

		private void ChangedRow()
        {
			try
			{
				// Prefers the first selected row (row mode) and falls back to the row of the first
				// selected cell (cell mode); with no selection it does nothing.
				iGRow selectedRow = null;
				
				if (myGrid.SelectedRows.Count > 0)
				{
					selectedRow = myGrid.SelectedRows[0];
				}
	            else if (myGrid.SelectedCells.Count > 0)
				{
					selectedRow = myGrid.SelectedCells[0].Row;
				}
	            else
				{
					return;
				}
				
				if (selectedRow == null)
				{
					return;
				}
				
				// The Unread column is never removed by UpdateVisibleColumns, so its cell is where
				// the record is read from.
				iGCell cell = selectedRow.Cells[articlesColumns.STGWATCH_UNREAD];
				if (cell == null)
				{
					return;
				}
				
				clsStrategyWatchRecordInfo recordInfo = (clsStrategyWatchRecordInfo)cell.AuxValue;
				if (recordInfo == null)
				{
					return;
				}
				
				// Marks the record read before raising the event, so the next repaint of the
				// Unread cell drops the unread bar and image.
				recordInfo.IsUnread = false;
				
				if (StrategyBackTesting_StrategyWatch_StrategyChangedEvent == null)
				{
					return;
				}
				
				StrategyBackTesting_StrategyWatch_StrategyChangedEvent(recordInfo.CompanySymbol,
				                                                       recordInfo.StrategyID,
				                                                       recordInfo.Interval);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void DrawStringInCell(iGCustomDrawCellEventArgs e, iGCell curCell, int actionTextPadding)
		{
			// Colours come from the user's per-column settings first; if that column has none, the
			// column's theme colour class picks one of the four application palettes below.
			clsMarketWatchColumnColor clrStruct = this._Properties.ColumnsColors.ColumnDefaults(curCell.ColKey);
			if (clrStruct == null)
			{
				ColumnColor color =
					AvailableColumnsService.Instance.GetColumnInfo(curCell.ColKey, true).ThemeColor;
				switch (color)
				{
					case ColumnColor.DefaultColor:
						clrStruct = new clsMarketWatchColumnColor(
					    	ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
					    	ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
					    	ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
					    	ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor
				    	);
						break;
					case ColumnColor.UpColor:
						clrStruct = new clsMarketWatchColumnColor(
					    	ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1,
					    	ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor,
					    	ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2,
					    	ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor
				    	);
						break;
					case ColumnColor.DownColor:
						clrStruct = new clsMarketWatchColumnColor(
					    	ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1,
					    	ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor,
					    	ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2,
					    	ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor
				    	);
						break;
					case ColumnColor.PriceColor:
						clrStruct = new clsMarketWatchColumnColor(
					    	ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1,
					    	ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor,
					    	ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2,
					    	ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor
				    	);
						break;
				}
			}

			// A theme colour outside the four handled cases leaves no colours, and the text is not
			// drawn at all.
			if (clrStruct == null)
			{
				return;
			}
			// Determine the foreground
			Color foreColor = (e.RowIndex % 2 != 0) ? clrStruct.Odd_ForeColor : clrStruct.Even_ForeColor;
			// A selected row always uses the selection font colour, overriding odd/even text
			// colours.
			if (this.myGrid.Rows[e.RowIndex].Selected)
			{
				foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.
					SelectedRow_FontColor;
			}
			
			// The drawing area is shifted right by the padding so text clears the icon or ellipse
			// painted first; example: padding 25 on a cell 100 wide leaves 75 pixels starting 25
			// in.
			Rectangle r = new Rectangle(e.Bounds.X + actionTextPadding,
			                            e.Bounds.Y,
			                            e.Bounds.Width - actionTextPadding, e.Bounds.Height);
			// Handle right to left format
			r = DrawingUtils.rtl((RightToLeft == RightToLeft.Yes), r, e.Bounds);

			// Set the StringFormat
			StringFormat fmt = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.IGrid,
			                                                           StringAlignment.Near,
			                                                           StringAlignment.Center,
			                                                           (RightToLeft == RightToLeft.Yes) ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap
			                                                          );
			using (var brush = new SolidBrush(foreColor))
			{
				Common.TextUtils.DrawString(e.Graphics, ConversionUtils.ToString(curCell.Value),
				                            this.myGrid.GetColumnFont(e.RowIndex, e.ColIndex, false),
				                            brush, r, fmt, false);
			}
		}

		private void HideLoadingImage()
		{
			this.socketLoadingPanel.HideLoadingImage();
		}
		
		private void LoadHistoricalData(object[] parameters)
        {
            // Runs on the async worker; the history is fetched here, and only the grid update is
            // marshalled to the main form's thread.
            try
            {
                List<clsStrategyWatchRecordInfo> historyList = this.StrategiesWatchOperation.GetStrategyWatchHistoricalData();
                // Invoke blocks until the rows are loaded on the UI thread, so the finally block
                // hides the loading panel only after the grid is filled.
                TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(delegate()
				    	{
				    		this.LoadHistoricalRecords(historyList);
				    	}));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
            	// Always hides the loading panel, whether the fetch succeeded or threw.
            	TcAppSharedMethods.MainForm.Invoke(new MethodInvoker(this.HideLoadingImage));
            }
        }
        #endregion
        
        #region PushRealTimeData
        // RealTime
        public void PushRealTimeData(
			string topic,
			Dictionary<string, string> fields
		)
        {
            // The whole parse and insert runs under the lock, so concurrent pushes add rows one at
            // a time in lock order.
            lock (this._realtimeLockObject)
            {
                try
                {
					// Pushes whose topic cannot be split into parts are dropped before anything is
					// created.
					if (StringSearchUtil.GetTopicSplittedParts(topic) == null)
					{
						return;
					}
                    
                    // Create object from dictionary
                    clsStrategyWatchRecordInfo recordInfo =
                        new clsStrategyWatchRecordInfo();
                    
                    // GetValue returns null for missing fields, so absent text fields simply stay
                    // null on the record.
                    recordInfo.CandleDateTime = this.GetValue(fields, FieldsKeys.CndTm);
                    recordInfo.EventDateTime = this.GetValue(fields, FieldsKeys.EvDtTm);
	                recordInfo.StrategyID = this.GetValue(fields, FieldsKeys.StrID);
                    recordInfo.Interval = this.GetValue(fields, FieldsKeys.Intrvl);
                    recordInfo.CompanySymbol = this.GetValue(fields,FieldsKeys.SmblCdAbv);
                    recordInfo.MarketAbrv = this.GetValue(fields, FieldsKeys.DsAbrv);
                    // A missing or unknown signal type or status makes Enum.Parse throw; the catch
                    // logs it and the push adds no row.
                    recordInfo.BackTestingSignalType =
                        (enumBackTestingSignalType)Enum.Parse(typeof(enumBackTestingSignalType),
                                  this.GetValue(fields, FieldsKeys.StrSgType));
                    recordInfo.BackTestingSignalStatus =
                        (enumBackTestingSignalStatus)Enum.Parse(
                                  typeof(enumBackTestingSignalStatus),
                                  this.GetValue(fields, FieldsKeys.StrSgStts));
                    recordInfo.Price = ConversionUtils.ToDouble_WithHandlingSpecificValues(
                        this.GetValue(fields, FieldsKeys.SgPrc));
                    recordInfo.ChangePct = ConversionUtils.ToDouble_WithHandlingSpecificValues(
                        this.GetValue(fields, FieldsKeys.ChngPct));
                    recordInfo.ExitReason =
                        this.GetValue(fields, FieldsKeys.ExtRsn);
                    // Bar count arrives as text, is parsed as a double, and is cast to int, so a
                    // value such as 12.7 becomes 12.
                    recordInfo.BarsCount =
                        (int)ConversionUtils.ToDouble_WithHandlingSpecificValues(
                        this.GetValue(fields, FieldsKeys.BrsCnt));
                    // Live records start unread, so the Unread cell shows the notification bar
                    // until the row is selected.
                    recordInfo.IsUnread = true;
                    
                    // Index 0 inserts the live record at the top, above all history rows.
                    this.AddNewRowToGrid(0, recordInfo);
                    
					// When the user has scrolled down, the scroll position moves by one row height
					// so the rows they are reading stay in place instead of sliding down under the
					// new top row.
					if (this.myGrid.VScrollBar.Value > 0)
					{
						this.myGrid.VScrollBar.Value += this.myGrid.DefaultRow.Height; //Push screen by 1 record down
					}

					// Each pushed row increments the strategy watch button's counter;
					// LoadHistoricalRecords resets it.
					StrategyBackTestingDialog.Instance.btnStrategyWatch.IncrementNotifications();
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
		}
		
		private string GetValue(Dictionary<string, string> fields, string fieldKey)
		{
			// Missing keys give null rather than throwing, which leaves the field unset on the
			// record.
			if (!fields.ContainsKey(fieldKey))
			{
				return null;
			}
			
			return fields[fieldKey];
		}
		#endregion
		
		public bool AddStrategy(string strategyId)
		{
			return this.StrategiesWatchOperation.AddStrategy(strategyId);
		}

		/// <summary>
		/// Returns true only when the user confirms the dialog with a different strategy list; no
		/// connection or no permission returns false after showing the login dialog or a message.
		/// </summary>
		public bool EditWatchStrategies()
		{
			bool result = false;
            try
            {
            	if (!ApplicationStateService.Instance.IsConnectedToInternet)
            	{
            		TickerChartLive.Services.Login.LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
            		return false;
            	}
            	
				if (!cls_StrategyBackTesting_Operation.Instance.IsBackTesting_Allow_Watch_AddAlert)
				{
					this.StrategiesWatchOperation.Show_NotAllowed_Watch_Message();
					return false;
				}
				
            	AddEditStrategiesWatchDialog dialog =
            		new AddEditStrategiesWatchDialog(this.StrategiesWatchOperation.GetAllStrategies());
				
            	// The dialog opens preloaded with the current strategies, and the lists are
            	// compared after it closes.
            	if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					List<string> dialogStategies = this.StrategiesWatchOperation.GetAllStrategies();
					List<string> selectedStrategies = dialog.GetSelectedStrategies();
					bool isModified = false;
					
					// Lists are compared by position and case-insensitively, so [A, B] against [a,
					// b] is unchanged, while [A, B] against [B, A] counts as modified.
					if (dialogStategies.Count != selectedStrategies.Count)
					{
						isModified = true;
					}
					else
					{
						for (int i = 0; i < dialogStategies.Count; i++)
						{
							if (string.Compare(dialogStategies[i],
							                   selectedStrategies[i],
							                   StringComparison.InvariantCultureIgnoreCase) != 0)
							{
								isModified = true;
								break;
							}
						}
					}
					
					if (isModified)
					{
						// On change the whole watched set is replaced: cleared first, then filled
						// with the dialog's selection.
						this.StrategiesWatchOperation.Clear();
						this.StrategiesWatchOperation.AddStrategy(selectedStrategies);
					}
					
					result = isModified;
				}
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
			return result;
		}
		
		private string[] GetPropertiesVisibleColumns()
		{
			// Columns are keyed by their display Order, so the result lists keys left to right;
			// the Unread column is excluded because it is always added and pinned separately. Two
			// columns sharing an Order would make SortedList.Add throw.
			SortedList<int, string> sortedList = new SortedList<int, string>();
			foreach (iGCol col in this.myGrid.Cols)
			{
				string colKey = col.Key;
				if (colKey != articlesColumns.STGWATCH_UNREAD)
				{
					sortedList.Add(col.Order, colKey);
				}
			}

			string[] result = new string[sortedList.Values.Count];
			sortedList.Values.CopyTo(result, 0);
			return result;
		}

		/// <summary>
		/// Adopts new properties, rebuilds columns and colours, then Reset clears the grid and
		/// fetches history again.
		/// </summary>
		public void LoadDefault(clsBackTesting_Screen_StrategyWatch_Properties properties)
		{
			try
			{
				this._Properties = properties;
				this.LoadProperties(_Properties);
				this.Reset();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void LoadProperties(clsBackTesting_Screen_StrategyWatch_Properties properties)
		{
			try
			{
				// Gridline and selection colours always come from the application-wide grid
				// colours, not from the screen's own properties.
				this.myGrid.ShowVerticalGridlines =
					ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
				this.myGrid.VerticalGridlinesColor =
					ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
				this.myGrid.ShowHorizontalGridlines =
					ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
				this.myGrid.HorizontalGridlinesColor =
					ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
				this.myGrid.UseSelectionCustomSettings =
					ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
				this.myGrid.Grid_Selection_BackColor =
					ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
				this.myGrid.Grid_Selection_ForeColor =
					ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
				this.myGrid.Grid_Selection_BorderColor =
					ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
				this.myGrid.RowHeader.Visible = false;
				// Row mode decides whether selection works by whole rows or by cells, which
				// SetSelectedSymbol and ChangedRow both follow.
				this.myGrid.UserRowMode = properties.RowMode;
				this.myGrid.DefaultRow.Height = properties.RowHeight;

				// Existing rows get the new height too, since DefaultRow.Height affects only rows
				// added later.
				foreach (iGRow row in this.myGrid.Rows)
				{
					row.Height = properties.RowHeight;
				}
				
				this.myGrid.Header_BackColor1 = properties.Header_BackColor1;
				this.myGrid.Header_BackColor2 = properties.Header_BackColor2;
				this.myGrid.Header_ForeColor = properties.Header_ForeColor;
				
				this.UpdateVisibleColumns();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void UpdateVisibleColumns()
		{
			try
			{
				//Add columns if not exists
				for (int i = 0; i <= this._Properties.VisibleColumns.Length - 1; i += 1)
				{
					string colKey = this._Properties.VisibleColumns[i];
					AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.
						GetColumnInfo(colKey, true);
					int colWidth = this.GetColWidth(colKey);
					
					if (!this.myGrid.Cols.KeyExists(colKey))
					{
						this.myGrid.AddDefaultColumn(colKey,
                                    columnInfo.Caption, colWidth,
                                    columnInfo.NeedNumbersFont,
                                    false, false);
					}
					
					// Alignment
					if ((colKey == articlesColumns.STGWATCH_COMPANY) ||
					    (colKey == articlesColumns.STGWATCH_COMPANYNAME) ||
					    (colKey == articlesColumns.STGWATCH_STRATEGY) ||
					    (colKey == articlesColumns.STGWATCH_INTERVAL) ||
					    (colKey == articlesColumns.STGWATCH_ACTION))
					{
						this.myGrid.Cols[colKey].ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
						this.myGrid.Cols[colKey].CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
					}
					else
					{
						this.myGrid.Cols[colKey].ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
						this.myGrid.Cols[colKey].CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
					}

					// Symbol Column
					if (colKey == articlesColumns.STGWATCH_COMPANY)
					{
						// Foreground custom drawing routes these cells to
						// IGrid1_CustomDrawCellForeground.
						this.myGrid.Cols[articlesColumns.STGWATCH_COMPANY].CellStyle.CustomDrawFlags = EvteRio.Windows.iGridLib.iGCustomDrawFlags.Foreground;
					}

					if (colKey == articlesColumns.STGWATCH_ACTION)
					{
						this.myGrid.Cols[articlesColumns.STGWATCH_ACTION].CellStyle.CustomDrawFlags = EvteRio.Windows.iGridLib.iGCustomDrawFlags.Foreground;
					}
				}
				
				// Add columns if not exists
				AvailableColumnInfo columnInfoAction = AvailableColumnsService.Instance.GetColumnInfo(articlesColumns.STGWATCH_ACTION, true);
				int colWidthAction = this.GetColWidth(articlesColumns.STGWATCH_ACTION);
				
				if (!this.myGrid.Cols.KeyExists(articlesColumns.STGWATCH_ACTION))
				{
					this.myGrid.AddDefaultColumn(articlesColumns.STGWATCH_ACTION,
                                columnInfoAction.Caption, colWidthAction,
                                columnInfoAction.NeedNumbersFont,
                                true, false);
					this.myGrid.Cols[articlesColumns.STGWATCH_ACTION].CellStyle.CustomDrawFlags = EvteRio.Windows.iGridLib.iGCustomDrawFlags.Foreground;
				}

				//Remove columns
				List<string> list = new List<string>();
				// Keys are gathered first and removed afterwards, because removing columns while
				// indexing Cols would shift the indices being walked.
				for (int i = 0; i < this.myGrid.Cols.Count; i++)
				{
					string colKey = this.myGrid.Cols[i].Key;
					if (Array.IndexOf(this._Properties.VisibleColumns, colKey) == -1)
					{
						list.Add(colKey);
					}
				}

				for (int i = 0; i < list.Count; i++)
				{
					// Every column missing from VisibleColumns is removed, except the Unread
					// column, which holds each row's record.
					if (list[i] != articlesColumns.STGWATCH_UNREAD)
					{
						this.myGrid.Cols.
							RemoveAt(list[i]);
					}
				}
				
				foreach (iGCol col in this.myGrid.Cols)
				{
					col.AllowMoving = true;
					col.AllowSizing = true;
				}
				
				// Replaces VisibleColumns with a new array holding the same keys, so later changes
				// to the array the properties came with do not affect this screen.
				List<string> lstOrder = new List<string>(this._Properties.VisibleColumns);
				this._Properties.VisibleColumns = lstOrder.ToArray();
				for (int i = 0; i <= this._Properties.VisibleColumns.Length - 1; i += 1)
				{
					string colKey = this._Properties.VisibleColumns[i];
					int displayIndex = i;
					// Each listed column is moved to its position in VisibleColumns, so after the
					// loop the display order matches the properties.
					if (displayIndex != this.myGrid.Cols.Count)
					{
						this.myGrid.Cols[colKey].Move(displayIndex);
					}
				}

				if (this.myGrid.Cols.KeyExists(articlesColumns.STGWATCH_UNREAD))
				{
					// Unread is then forced to the first position and locked against moving and
					// resizing; Time sorting is turned off in the same step.
					this.myGrid.Cols[articlesColumns.STGWATCH_UNREAD].Move(0);
					
					this.myGrid.Cols[articlesColumns.STGWATCH_UNREAD].AllowMoving = false;
					this.myGrid.Cols[articlesColumns.STGWATCH_UNREAD].AllowSizing = false;
					this.myGrid.Cols[articlesColumns.STGWATCH_TIME].SortType = iGSortType.None;
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private int GetColWidth(string colKey)
		{
			AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo(colKey, true);
			// Unknown columns get width 0.
			if (columnInfo == null)
			{
				return 0;
			}

			int colWidth = columnInfo.Width;
			// Only the Medium2, Large2 and Jumbo2 sizes widen columns, by 1.2, 1.4 and 1.6 with
			// truncation; example: base width 95 becomes 114, 133 or 152. All other sizes keep the
			// base width.
			switch (ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontSize)
			{
				case Common.clsFontController.FontSizeType.Tiny:
					break;
				case Common.clsFontController.FontSizeType.Small:
					break;
				case Common.clsFontController.FontSizeType.Normal:
					break;
				case Common.clsFontController.FontSizeType.Medium:
					break;
				case Common.clsFontController.FontSizeType.Medium2:
					colWidth = (int)(colWidth * 1.2); break;
				case Common.clsFontController.FontSizeType.Large:
					break;
				case Common.clsFontController.FontSizeType.Large2:
					colWidth = (int)(colWidth * 1.4); break;
				case Common.clsFontController.FontSizeType.Jumbo:
					break;
				case Common.clsFontController.FontSizeType.Jumbo2:
					colWidth = (int)(colWidth * 1.6); break;
				default:
					break;
			}

			return colWidth;
		}
		
		public void SetSelectedSymbol(string symbol)
		{
			// If the current selection already shows this symbol, selection is left alone, which
			// avoids re-raising StrategyChanged for a symbol that is already selected.
			if (this.myGrid.SelectedRows != null && this.myGrid.SelectedRows.Count > 0)
			{
				if (this.myGrid.SelectedRows[0].Cells[articlesColumns.STGWATCH_UNREAD] != null)
				{
					clsStrategyWatchRecordInfo info = this.myGrid.SelectedRows[0].Cells[articlesColumns.STGWATCH_UNREAD].AuxValue as clsStrategyWatchRecordInfo;
					if (info != null && string.Equals(info.CompanySymbol, symbol))
					{
						return;
					}
				}
			}
			
			// Picks the first row, top to bottom, whose record matches the symbol; hidden rows are
			// not skipped.
			foreach (iGRow row in this.myGrid.Rows)
			{
				clsStrategyWatchRecordInfo recordInfo = row.Cells[articlesColumns.STGWATCH_UNREAD].AuxValue as
					clsStrategyWatchRecordInfo;
				if (recordInfo != null && string.Equals(recordInfo.CompanySymbol, symbol))
				{
					this.myGrid.PerformAction(EvteRio.Windows.iGridLib.iGActions.DeselectAllInGrid);
					this.myGrid.PerformAction(EvteRio.Windows.iGridLib.iGActions.ClearSelections);

					// Row mode selects the whole row; cell mode selects the row's first cell, so
					// ChangedRow's fallback finds it through SelectedCells.
					if (this._Properties.RowMode)
					{
						row.Selected = true;
						row.EnsureVisible();
						this.myGrid.CurRowIndex = row.Index;
					}
					else
					{
						row.Cells[0].Selected = true;
						row.Cells[0].EnsureVisible();
						this.myGrid.CurRowIndex = row.Index;
					}

					this.ChangedRow();
					return;
				}
			}
		}
		
		public void IGrid1_RowVisibilityChanged()
		{
			// Counts visible rows from the bottom up, so the bottom visible row gets 0. Example:
			// rows A, B, C with B hidden give C=0 and A=1. A row inserted at the top therefore
			// leaves existing rows' stripe colours unchanged.
			this.rowIndices.Clear();
			int currentIndex = -1;
			
			for (int index = this.myGrid.Rows.Count - 1; index > -1; index = index - 1)
			{
				if (this.myGrid.Rows[index].Visible)
				{
					currentIndex += 1;
					this.rowIndices.Add(this.myGrid.Rows[index].Key, currentIndex);
				}
			}
		}
		#endregion

		#region Events
		private void MDI_Child_StrategyBackTesting_StrategyWatch_Shown(System.Object sender, System.EventArgs e)
		{
			// Subscribes to dock panel visibility, then runs the check once right away, since the
			// screen is already visible when Shown fires.
			this.DockPanel.VisibleChanged += new System.EventHandler(this.DockPanel_VisibleChanged);
			this.DockPanel_VisibleChanged(null, null);
		}

		private void DockPanel_VisibleChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Runs only when visible and online. With permission and no watched strategies,
				// the user is asked to choose some, and a successful edit triggers Reset; without
				// permission, the not-allowed message is shown on each visibility change.
				if (this.Visible &&
				    ApplicationStateService.Instance.IsConnectedToInternet)
				{
					
					if (cls_StrategyBackTesting_Operation.Instance.IsBackTesting_Allow_Watch_AddAlert)
					{
						if (this.StrategiesWatchOperation.GetAllStrategies().Count == 0)
						{
							if (MessageBoxService.ShowMessageBox(
					    		new WarningMessageBoxParams(
				    			TcTextTranslation.
					    		ArabizingFormText(ApplicationControlIDs.MSG_StrategyWatch_NoStategies_Selected_Message_0, 0),
				    			"",
				    			TcTextTranslation.
					    		ArabizingFormText(ApplicationControlIDs.MSG_Choose_Strategies_OK, 36),
				    			TcTextTranslation.
					    		ArabizingFormText(ApplicationControlIDs.MSG_Choose_Strategies_Cancel, 37))
					    		, this, false) == DialogResult.OK)
							{
								if (this.EditWatchStrategies())
								{
									this.Reset();
								}
							}
						}
					}
					else
					{
						this.StrategiesWatchOperation.Show_NotAllowed_Watch_Message();
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		// MyGrid
		private void IGrid1_CellDynamicFormatting(System.Object sender, EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventArgs e)
		{
			try
			{
                // Row parity for the background comes from rowIndices, with 0 for rows not indexed
                // yet.
                iGCell cell = (this.myGrid.Cells[e.RowIndex, e.ColIndex]);
				
				int rowOddEvenIndex = 0;
				if (this.rowIndices.ContainsKey(cell.RowKey))
				{
					rowOddEvenIndex = this.rowIndices[cell.RowKey];
				}
				
				// Default colours are set first so cells keep a sensible colour when the column is
				// unknown to the columns service.
				e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
		    	e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
				clsMarketWatchColumnColor clrStruct = this._Properties.ColumnsColors.ColumnDefaults(cell.ColKey);
				
				if (clrStruct == null)
				{
					AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo(cell.ColKey, true);

					if (columnInfo == null)
					{
						return;
					}
					
					ColumnColor color = columnInfo.ThemeColor;
					switch (color)
					{
						case ColumnColor.DefaultColor:
							clrStruct = new clsMarketWatchColumnColor(
						    		ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
						    		ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
						    		ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
						    		ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor
					    		);
							break;
						case ColumnColor.UpColor:
							clrStruct = new clsMarketWatchColumnColor(
						    		ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1,
						    		ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor,
						    		ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2,
						    		ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor
					    		);
							break;
						case ColumnColor.DownColor:
							clrStruct = new clsMarketWatchColumnColor(
						    		ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1,
						    		ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor,
						    		ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2,
						    		ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor
					    		);
							break;
						case ColumnColor.PriceColor:
							clrStruct = new clsMarketWatchColumnColor(
						    		ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1,
						    		ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor,
						    		ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2,
						    		ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor
					    		);
							break;
					}
				}

                if (clrStruct == null)
                {
                    return;
                }

				// Odd visible indices get the odd colours; example: the second visible row from
				// the bottom (index 1) uses Odd_BackColor.
				e.BackColor = (rowOddEvenIndex % 2 != 0) ? clrStruct.Odd_BackColor : clrStruct.Even_BackColor;
				e.ForeColor = (rowOddEvenIndex % 2 != 0) ? clrStruct.Odd_ForeColor : clrStruct.Even_ForeColor;
				
				// Change percent overrides the text colour by sign: positive uses the price-up
				// colour, negative the price-down colour, and zero or non-numeric text keeps the
				// column colour.
				if (cell.ColKey == articlesColumns.STGWATCH_CHANGEPCT)
				{
					string value = ConversionUtils.ToString(cell.Value);
					if (ConversionUtils.IsNumeric(value))
					{
						double dvalue = ConversionUtils.ToDouble(value);
						if (dvalue > 0)
						{
							e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
						}
						else if (dvalue < 0)
						{
							e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
						}
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void IGrid1_KeyUp(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Arrow navigation changes the current row, so the linked views are updated on key
			// release.
			if (e.KeyCode == System.Windows.Forms.Keys.Down || e.KeyCode == System.Windows.Forms.Keys.Up)
			{
				this.ChangedRow();
			}
		}
		
		private void IGrid1_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only left clicks that land on a cell update the selection; clicks on empty grid area
			// are ignored.
			if ((e.Button == System.Windows.Forms.MouseButtons.Left) && (this.myGrid.Cells.FromPoint(e.X, e.Y) != null))
			{
				this.ChangedRow();
			}
		}
		
		private void IGrid1_CellMouseUp(object sender, EvteRio.Windows.iGridLib.iGCellMouseUpEventArgs e)
		{
			try
			{
				// A left click on the Unread column's icon opens the symbol menu at the mouse, as
				// the right-click menu would.
				if (this.myGrid.Cols[e.ColIndex].Key == articlesColumns.STGWATCH_UNREAD &&
				    e.Button == MouseButtons.Left)
				{
					this.ContextMenuStrip_Symbol.Show(this.myGrid, e.MousePos);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void IGrid1_RowHeightChanging(System.Object sender, EvteRio.Windows.iGridLib.iGRowHeightEventArgs e)
		{
			try
			{
				// Heights under 10 are ignored; any accepted height is stored in properties and
				// applied to every row, so resizing one row resizes them all.
				if (e.Height >= 10)
				{
					this._Properties.RowHeight = e.Height;
					this.myGrid.DefaultRow.Height = this._Properties.RowHeight;
					foreach (iGRow row in this.myGrid.Rows)
					{
						row.Height = this._Properties.RowHeight;
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void IGrid1_RowDividerDoubleClick(System.Object sender, EvteRio.Windows.iGridLib.iGRowDividerDoubleClickEventArgs e)
		{
			try
			{
				// Double-clicking a row divider resets every row to 21 pixels and saves that in
				// the properties.
				this._Properties.RowHeight = 21;
				this.myGrid.DefaultRow.Height = this._Properties.RowHeight;
				foreach (iGRow row in this.myGrid.Rows)
				{
					row.Height = this._Properties.RowHeight;
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void IGrid1_CustomDrawCellGetWidth(System.Object sender, EvteRio.Windows.iGridLib.iGCustomDrawCellGetWidthEventArgs e)
		{
			iGCell cell = this.myGrid.Cells[e.RowIndex, e.ColIndex];
			string colKey = cell.ColKey;
			
			if (colKey == articlesColumns.STGWATCH_ACTION ||
			    colKey == articlesColumns.STGWATCH_ACTIONSTATUS)
			{
				// Action and status cells report their text width plus 26 pixels, which leaves
				// room for the icon or ellipse drawn before text that starts 25 pixels in.
				// Example: measured 73.2 becomes 99.2, rounded up to 100.
				float width = (e.G.MeasureString(cell.Text,
				                                 myGrid.GetColumnFont(e.RowIndex, e.ColIndex, false)).Width
				               + 26f);// Extra bounds
				e.Width = (int)Math.Ceiling(width);
			}
		}

		private void IGrid1_CustomDrawCellForeground(object sender, EvteRio.Windows.iGridLib.iGCustomDrawCellEventArgs e)
		{
			// The original smoothing mode is saved and restored in finally, so anti-aliasing set
			// here never leaks into the grid's other drawing.
			SmoothingMode sMode = e.Graphics.SmoothingMode;
			try
			{
				int actionTextPadding = 5;

				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				iGCell cell = this.myGrid.Cells[e.RowIndex, e.ColIndex];
				// The row's record is read into a local variable; the shared recordInfo field used
				// by the context menu actions is left as it is.
				clsStrategyWatchRecordInfo recordInfo = this.myGrid.Rows[e.RowIndex].Cells[articlesColumns.STGWATCH_UNREAD].AuxValue as clsStrategyWatchRecordInfo;

				if (recordInfo == null)
				{
					return;
				}
				
				// The Unread cell shows the read-state image, centred; unread rows also get a
				// 3-pixel notification-coloured bar on the left edge.
				if (cell.ColKey == articlesColumns.STGWATCH_UNREAD)
				{
					Image img = Main.CurrentTheme.MarketAlarms_ActionsEdit_Image;
					
					if (recordInfo.IsUnread)
					{
						img = Main.CurrentTheme.StrategyWatch_Action_Eye_Not_Read;
						// The bar is filled with the caller's smoothing mode so its edges stay
						// sharp, and anti-aliasing is restored afterwards for the image.
						e.Graphics.SmoothingMode = sMode;
						
						using (SolidBrush brush = new SolidBrush(Main.CurrentTheme.MainMenu_Toolbar_StatusbarItem_NotificationColor))
						{
							e.Graphics.FillRectangle(brush, e.Bounds.X, e.Bounds.Y, 3, e.Bounds.Height);
						}
						
						e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					}
					else if (this.mouseOveredRowIndex == e.RowIndex &&
					    	 e.Bounds.Contains(this.mouseOveredCellPoint))
					{
						img = Main.CurrentTheme.MarketAlarms_ActionsEdit_Hover_Image;
					}

					// Centres the image in the cell; example: a 40x20 cell at X with a 16x16 image
					// draws at X+12 horizontally and Y+2 vertically.
					Rectangle r = new Rectangle((int)((e.Bounds.X + (e.Bounds.Width / 2.0)) - (img.Width / 2.0)),
					                            (int)((e.Bounds.Y + (e.Bounds.Height / 2.0)) - (img.Height / 2.0)),
					                            img.Width, img.Height);
					e.Graphics.DrawImageUnscaledAndClipped(img, r);
				}
				else if (cell.ColKey == articlesColumns.STGWATCH_ACTIONSTATUS)
				{
					Image img = Main.CurrentTheme.StrategyWatch_Status_Not_Confirmed;
					// Statuses other than the three handled fall back to the not-confirmed image
					// chosen above.
					switch (recordInfo.BackTestingSignalStatus)
					{
						case enumBackTestingSignalStatus.NotConfirmed:
							img = Main.CurrentTheme.StrategyWatch_Status_Not_Confirmed;
							break;
						case enumBackTestingSignalStatus.CONFIRMED:
							img = Main.CurrentTheme.StrategyWatch_Status_Confirmed;
							break;
						case enumBackTestingSignalStatus.CANCELLED:
							img = Main.CurrentTheme.StrategyWatch_Status_Cancelled;
							break;
					}

					Rectangle r = new Rectangle(e.Bounds.X + 5,
					                            (int)((e.Bounds.Y + (e.Bounds.Height / 2.0)) - (img.Height / 2.0)),
					                            img.Width, img.Height);
					// Handle right to left format
					r = DrawingUtils.rtl((RightToLeft == RightToLeft.Yes), r, e.Bounds);

					e.Graphics.DrawImage(img, r);
					// The text after the status icon starts 25 pixels in, clearing the icon drawn
					// at offset 5.
					actionTextPadding = 25;
					
					this.DrawStringInCell(e, cell, actionTextPadding);
				}
				else if (cell.ColKey == articlesColumns.STGWATCH_ACTION)
				{
					// A 15-pixel circle sits 5 pixels in and is centred vertically; example: a row
					// 21 high puts it at Y+3.
					Rectangle ellipseRec = new Rectangle(e.Bounds.X + 5,
					                                     (int)(e.Bounds.Y + ((e.Bounds.Height - 15) / 2.0)),
					                                     15, 15);
					// Handle right to left format
					ellipseRec = DrawingUtils.rtl((RightToLeft == RightToLeft.Yes), ellipseRec, e.Bounds);
					
					Color clr = Main.CurrentTheme.StrategyWatch_Action_Enter_Color;
					// Exit signals use the exit colour; every other type, None included, uses the
					// enter colour.
					if (recordInfo.BackTestingSignalType == enumBackTestingSignalType.exit)
					{
						clr = Main.CurrentTheme.StrategyWatch_Action_Exit_Color;
					}

					using (SolidBrush brush = new SolidBrush(clr))
					{
						e.Graphics.FillEllipse(brush, ellipseRec);
					}
					actionTextPadding = 25;

					this.DrawStringInCell(e, cell, actionTextPadding);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
			finally
			{
				e.Graphics.SmoothingMode = sMode;
			}
		}
		
		private void IGrid1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.mouseOveredCellPoint = e.Location;
			
			// The mouse position is stored even off a row, while the row index changes only when
			// the pointer is over a row.
			iGRow row = this.myGrid.Rows.FromY(e.Y);
			if (row == null)
			{
				return;
			}

			this.mouseOveredRowIndex = row.Index;
			// Repaints the whole grid on each move over a row so the hover image follows the
			// mouse.
			this.myGrid.Refresh();
		}
		#endregion
		
		#region ContextMenu
		private void BuildContextMenu()
		{
			try
			{
				//Define the ContextMenuStrip control for the Grid.
				//
				this.ContextMenuStrip_Symbol = new ContextMenuSymbolControl(175, this);
				this.ContextMenuStrip_Symbol.Opening += new System.ComponentModel.CancelEventHandler(ContextMenu_Opening);
				// The same menu serves both right-clicks and left-clicks on the Unread icon;
				// ContextMenu_Opening adjusts item visibility before each show.
				this.myGrid.ContextMenuStrip = ContextMenuStrip_Symbol;
				
				// The View In submenu carries the four navigation items, each raising one of this
				// screen's view events.
				this.ContextMenuSymbol_ViewInSubmenu =
					this.ContextMenuStrip_Symbol.
					AddMenuItem(TcTextTranslation.
					            ArabizingFormText("View In", 19),
					            null, null, null);
				this.ContextMenuSymbol_ViewInStrategiesPerformance =
					this.ContextMenuSymbol_ViewInSubmenu.
					AddMenuSubItem(TcTextTranslation.
					               ArabizingFormText("Strategies Performance", 23),
					               null, null, new System.EventHandler(ContextMenu_ViewInStrategiesPerformanceItem_Click));
				this.ContextMenuSymbol_ViewInCompaniesPerformance =
					this.ContextMenuSymbol_ViewInSubmenu.
					AddMenuSubItem(TcTextTranslation.
					               ArabizingFormText("Companies Performance", 20),
					               null, null, new System.EventHandler(ContextMenu_ViewInCompaniesPerformanceItem_Click));
				this.ContextMenuSymbol_ViewInChart =
					this.ContextMenuSymbol_ViewInSubmenu.
					AddMenuSubItem(TcTextTranslation.
					               ArabizingFormText("Chart", 21),
					               null, null, new System.EventHandler(ContextMenu_ViewInChartItem_Click));
				this.ContextMenuSymbol_ViewInHistoricalData =
					this.ContextMenuSymbol_ViewInSubmenu.
					AddMenuSubItem(TcTextTranslation.
					               ArabizingFormText("Strategy History", 22),
					               null, null, new System.EventHandler(ContextMenu_ViewInHistoricalData_Click));
				this.ContextMenuSymbol_ViewInSubmenu_Separator = this.ContextMenuStrip_Symbol.AddSeparator();

				this.ContextMenuSymbol_AddAlert =
					this.ContextMenuStrip_Symbol.AddMenuItem(
						TcTextTranslation.
						ArabizingFormText("Add Alert", 18),
						Main.CurrentTheme.MarketWatch_ContextMenu_AddAlertImage,
						null, new System.EventHandler(this.ContextMenuSymbol_AddAlert_Click));

				this.ContextMenuSymbol_AddAlert_Separator = this.ContextMenuStrip_Symbol.AddSeparator();
		
				this.ContextMenuSymbol_ShowThisStrategy =
					this.ContextMenuStrip_Symbol.AddMenuItem(
						TcTextTranslation.
						ArabizingFormText("Show This Strategy", 43),
						Main.CurrentTheme.MarketAlarms_ActionsEdit_Image,
						null, new System.EventHandler(this.ContextMenu_ShowThisStrategy_Click));
				this.ContextMenuSymbol_HideThisStrategy =
					this.ContextMenuStrip_Symbol.AddMenuItem(
						TcTextTranslation.
						ArabizingFormText("Hide This Strategy", 44),
						Main.CurrentTheme.MarketAlarms_ActionsDelete_Image,
						null, new System.EventHandler(this.ContextMenu_HideThisStrategy_Click));
				this.ContextMenuSymbol_ShowAllStrategies =
					this.ContextMenuStrip_Symbol.AddMenuItem(
						TcTextTranslation.
						ArabizingFormText("Show All Strategies", 45),
						null,
						null, new System.EventHandler(this.ContextMenu_ShowAllStrategies_Click));
				this.ContextMenuSymbol_ShowThisStrategy_Separator = this.ContextMenuStrip_Symbol.AddSeparator();
				this.ContextMenuSymbol_ShowThisCompany =
					this.ContextMenuStrip_Symbol.AddMenuItem(
						TcTextTranslation.
						ArabizingFormText("Show This Company", 46),
						Main.CurrentTheme.MarketAlarms_ActionsEdit_Image,
						null, new System.EventHandler(this.ContextMenu_ShowThisCompany_Click));
				this.ContextMenuSymbol_HideThisCompany =
					this.ContextMenuStrip_Symbol.AddMenuItem(
						TcTextTranslation.
						ArabizingFormText("Hide This Strategy", 47),
						Main.CurrentTheme.MarketAlarms_ActionsDelete_Image,
						null, new System.EventHandler(this.ContextMenu_HideThisCompany_Click));
				this.ContextMenuSymbol_ShowAllCompanies =
					this.ContextMenuStrip_Symbol.AddMenuItem(
						TcTextTranslation.
						ArabizingFormText("Show All Companies", 48),
						null,
						null, new System.EventHandler(this.ContextMenu_ShowAllCompanies_Click));
				this.ContextMenuSymbol_ShowThisCompany_Separator = this.ContextMenuStrip_Symbol.AddSeparator();

				this.ContextMenuSymbol_ShowAllEnterSignals =
					this.ContextMenuStrip_Symbol.AddMenuItem(
						TcTextTranslation.
						ArabizingFormText("Show All Enter Signals", 49),
						Main.CurrentTheme.MarketAlarms_ActionsGreen_Image,
						null, new System.EventHandler(this.ContextMenu_ShowAllEnterSignals_Click));
				this.ContextMenuSymbol_ShowAllExitSignals =
					this.ContextMenuStrip_Symbol.AddMenuItem(
						TcTextTranslation.
						ArabizingFormText("Show All Exit Signals", 50),
						Main.CurrentTheme.MarketAlarms_ActionsRed_Image,
						null, new System.EventHandler(this.ContextMenu_ShowAllExitSignals_Click));
				this.ContextMenuSymbol_ShowAllSignals =
					this.ContextMenuStrip_Symbol.AddMenuItem(
						TcTextTranslation.
						ArabizingFormText("Show All Signals", 51),
						null,
						null, new System.EventHandler(this.ContextMenu_ShowAllSignals_Click));
				this.ContextMenuSymbol_ShowAllSignals_Separator = this.ContextMenuStrip_Symbol.AddSeparator();

				this.ContextMenuSymbol_ShowAllData =
					this.ContextMenuStrip_Symbol.AddMenuItem(
						TcTextTranslation.
						ArabizingFormText("Show All Data", 52),
						null,
						null, new System.EventHandler(this.ContextMenu_ShowAllData_Click));
				
				this.ContextMenuSymbol_ShowAllData_Separator = this.ContextMenuStrip_Symbol.AddSeparator();
				
				// Adds the shared Export To item; ContextMenu_Opening shows it only when rows are
				// visible and the pointer is not on the Action column.
				this.ContextMenuStrip_Symbol.AddItem_ExportTo(false, true);

		        this.ContextMenuColumn_ColumnsAutoResize =
		        	this.ContextMenuStrip_Symbol.
		        	AddMenuItem(TcTextTranslation.
				                 ArabizingFormText("Columns Auto ReSize", 66),
				                   Main.CurrentTheme.MarketWatch_ContextMenu_ColumnsAutoResize,
				                   null, new System.EventHandler(ContextMenuColumn_ColumnsAutoReSize_Click));
		        this.ContextMenuColumn_ColumnsAutoResize_Separator = this.ContextMenuStrip_Symbol.AddSeparator();
		        
		        this.ContextMenuColumn_GridColors =
		        	this.ContextMenuStrip_Symbol.
		        	AddMenuItem(
		        		TcTextTranslation.
		        		ArabizingFormText("Grid Color Properties", 60),
		        		Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage,
		        		null,
		        		new System.EventHandler(this.ContextMenu_GridColorsItem_Click));
				// This item calls the shared back-testing settings handler directly rather than a
				// handler in this screen.
				this.ContextMenuColumn_BackTestingProperties =
					this.ContextMenuStrip_Symbol.
					AddMenuItem(TcTextTranslation.
					            ArabizingFormText("Strategy Back Testing Default Settings...", 4),
				                Main.CurrentTheme.MarketWatch_ContextMenu_BackTestingPropertiesImage,
				                null, new System.EventHandler(TcAppSharedMethods.MBI_StrategyBackTesting_Settings));
		        this.ContextMenuColumn_Properties =
		        	this.ContextMenuStrip_Symbol.
		        	AddMenuItem(TcTextTranslation.
				                 ArabizingFormText("Properties", 12),
				                  Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage,
				                  null, new System.EventHandler(this.ContextMenu_Properties_Click));
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		public string GetCompanySymbol()
		{
			// Resolves the cell under the last mouse position and stores that row's record in
			// recordInfo, so menu actions that run afterwards use this row.
			iGCell cell =
				this.myGrid.Cells.FromPoint(this.mouseOveredCellPoint.X, this.mouseOveredCellPoint.Y);
			if (cell == null)
			{
				return null;
			}

			this.recordInfo = this.myGrid.Rows[cell.RowIndex].Cells[articlesColumns.STGWATCH_UNREAD].AuxValue as clsStrategyWatchRecordInfo;

			if (this.recordInfo == null)
			{
				return null;
			}
			
			return this.recordInfo.CompanySymbol;
		}
		
		public AutoLinkColor GetAutoLinkColor()
		{
			return this.AutoLink;
		}

		public string GetCompanyPrice()
		{
			// Uses the record stored by the last GetCompanySymbol or menu opening, not the current
			// selection.
			return ConversionUtils.ToString(this.recordInfo.Price);
		}
		
		public string GetWatchListID()
		{
			return this.WatchListId;
		}

		public CustomGrid GetGrid()
		{
			return myGrid;
		}
		
		public void SelectWatchlist(string watchlistID)
		{
			return;
		}
		
		private void ContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Any visible row enables the row-based items; fully filtered grids still show
				// Show All Data so filters can be cleared.
				bool blnVisibleRows = false;
				for (int iRow = 0; iRow < myGrid.Rows.Count; iRow++)
				{
					if (myGrid.Rows[iRow].Visible)
					{
						blnVisibleRows = true;
						break;
					}
				}
				
				bool blnMultiSelectedRows = false;
				// More than one selected row, or more than one selected cell, counts as
				// multi-selection and hides single-row actions.
				if (this.myGrid.SelectedRows != null && this.myGrid.SelectedRows.Count > 1)
				{
					blnMultiSelectedRows = true;
				}
	            else if (this.myGrid.SelectedCells != null && this.myGrid.SelectedCells.Count > 1)
				{
					blnMultiSelectedRows = true;
				}

				// Add Alert depends on the total row count rather than visible rows, so it can
				// remain even when filters hide every row.
				this.ContextMenuSymbol_AddAlert.Visible = !blnMultiSelectedRows && myGrid.Rows.Count > 0;
				this.ContextMenuSymbol_AddAlert_Separator.Visible = !blnMultiSelectedRows && myGrid.Rows.Count > 0;
				
				this.ContextMenuSymbol_ViewInSubmenu.Visible = blnVisibleRows && !blnMultiSelectedRows;
				this.ContextMenuSymbol_ViewInSubmenu_Separator.Visible = blnVisibleRows && !blnMultiSelectedRows;
				
				this.ContextMenuSymbol_ShowThisStrategy.Visible = blnVisibleRows && !blnMultiSelectedRows;
				this.ContextMenuSymbol_HideThisStrategy.Visible = blnVisibleRows && !blnMultiSelectedRows;
				this.ContextMenuSymbol_ShowAllStrategies.Visible = blnVisibleRows && !blnMultiSelectedRows;
				this.ContextMenuSymbol_ShowThisCompany.Visible = blnVisibleRows && !blnMultiSelectedRows;
				this.ContextMenuSymbol_HideThisCompany.Visible = blnVisibleRows && !blnMultiSelectedRows;
				this.ContextMenuSymbol_ShowAllCompanies.Visible = blnVisibleRows && !blnMultiSelectedRows;
				this.ContextMenuSymbol_ShowAllEnterSignals.Visible = blnVisibleRows && !blnMultiSelectedRows;
				this.ContextMenuSymbol_ShowAllExitSignals.Visible = blnVisibleRows && !blnMultiSelectedRows;
				this.ContextMenuSymbol_ShowAllSignals.Visible = blnVisibleRows && !blnMultiSelectedRows;
				this.ContextMenuSymbol_ShowAllData.Visible = !blnMultiSelectedRows;
				this.ContextMenuSymbol_ShowThisStrategy_Separator.Visible = blnVisibleRows && !blnMultiSelectedRows;
				this.ContextMenuSymbol_ShowThisCompany_Separator.Visible = blnVisibleRows && !blnMultiSelectedRows;
				this.ContextMenuSymbol_ShowAllSignals_Separator.Visible = blnVisibleRows && !blnMultiSelectedRows;
				this.ContextMenuSymbol_ShowAllData_Separator.Visible = blnVisibleRows && !blnMultiSelectedRows;
				this.ContextMenuStrip_Symbol.ContextMenuSymbol_ExportTo.Visible = blnVisibleRows;
				this.ContextMenuStrip_Symbol.ContextMenuSymbol_ExportTo_Separator.Visible = blnVisibleRows;

				if (!blnVisibleRows)
				{
					return;
				}
				
				// The menu acts on the current row, which is stored in recordInfo for the click
				// handlers.
				this.recordInfo = myGrid.Rows[myGrid.CurRowIndex].Cells[articlesColumns.STGWATCH_UNREAD].AuxValue as clsStrategyWatchRecordInfo;

				iGCol col = this.myGrid.Cols.FromX(this.mouseOveredCellPoint.X);
				if (col == null)
				{
					return;
				}

				// Over the Action column, export, colour, settings, properties and auto-resize
				// items are hidden, leaving the row actions.
				bool isActionCol = col.Key == articlesColumns.STGWATCH_ACTION;
				this.ContextMenuStrip_Symbol.ContextMenuSymbol_ExportTo.Visible = !isActionCol;
				this.ContextMenuStrip_Symbol.ContextMenuSymbol_ExportTo_Separator.Visible = !isActionCol;

				this.ContextMenuColumn_GridColors.Visible = !isActionCol;
				this.ContextMenuColumn_BackTestingProperties.Visible = !isActionCol;
				this.ContextMenuColumn_Properties.Visible = !isActionCol;
				this.ContextMenuColumn_ColumnsAutoResize.Visible = !isActionCol;
				ContextMenuSymbol_ShowAllData_Separator.Visible = !isActionCol && !blnMultiSelectedRows;
				ContextMenuColumn_ColumnsAutoResize_Separator.Visible = !isActionCol;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void ContextMenuSymbol_AddAlert_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Adding an alert needs the same permission as watching; without it, the alerts
				// operation shows its not-allowed message.
				if (!cls_StrategyBackTesting_Operation.Instance.IsBackTesting_Allow_Watch_AddAlert)
				{
					clsStrategyBackTestingAlertsOperation.Instance.Show_NotAllowed_AddAlert_Message();
					return;
				}

				ServerLogger.Instance.
					LogAction(ServerLogMessageType.BackTestingScreen_AddAlert_MenuStrategyWatch, "", "");
				// The action is logged before the record check, so a menu with no current record
				// still logs the click.
				if (this.recordInfo == null)
				{
					return;
				}
				
				
				AddEditStrategyBackTestingAlertDialog addAlertDialog =
					new AddEditStrategyBackTestingAlertDialog(this.recordInfo.StrategyID);
				
				if (addAlertDialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}

				// Alerts are refreshed only after the dialog returns OK.
				clsStrategyBackTestingAlertsOperation.Instance.RefreshAlerts();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void ContextMenu_ShowThisStrategy_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				ServerLogger.Instance.
					LogAction(ServerLogMessageType.BackTestingScreen_ViewInStrategyWatch_ShowThisStrategy, "", "");
				// Filtering uses the record captured when the menu opened; the filter class then
				// changes row visibility.
				if (this.recordInfo != null)
				{
					strategyWatchFilter.ShowThisStrategy(this.recordInfo.StrategyID);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void ContextMenu_HideThisStrategy_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				ServerLogger.Instance.
					LogAction(ServerLogMessageType.BackTestingScreen_ViewInStrategyWatch_HideThisStrategy, "", "");
				if (this.recordInfo != null)
				{
					strategyWatchFilter.HideThisStrategy(this.recordInfo.StrategyID);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void ContextMenu_ShowAllStrategies_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				ServerLogger.Instance.
					LogAction(ServerLogMessageType.BackTestingScreen_ViewInStrategyWatch_ShowAllStrategies, "", "");
				// Clears only the strategy filter; company and signal filters stay as they are.
				strategyWatchFilter.ShowAllStrategies();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void ContextMenu_ShowThisCompany_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				ServerLogger.Instance.
					LogAction(ServerLogMessageType.BackTestingScreen_ViewInStrategyWatch_ShowThisCompany, "", "");
				if (this.recordInfo != null)
				{
					strategyWatchFilter.ShowThisCompany(this.recordInfo.CompanySymbol);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void ContextMenu_HideThisCompany_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				ServerLogger.Instance.
					LogAction(ServerLogMessageType.BackTestingScreen_ViewInStrategyWatch_HideThisCompany, "", "");
				if (this.recordInfo != null)
				{
					strategyWatchFilter.HideThisCompany(recordInfo.CompanySymbol);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void ContextMenu_ShowAllCompanies_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				ServerLogger.Instance.
					LogAction(ServerLogMessageType.BackTestingScreen_ViewInStrategyWatch_ShowAllCompanies, "", "");
				strategyWatchFilter.ShowAllCompanies();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void ContextMenu_ShowAllEnterSignals_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				ServerLogger.Instance.
					LogAction(ServerLogMessageType.BackTestingScreen_ViewInStrategyWatch_ShowAllEnterSignals, "", "");
				strategyWatchFilter.ShowAllEnterSignals();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void ContextMenu_ShowAllExitSignals_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				ServerLogger.Instance.
					LogAction(ServerLogMessageType.BackTestingScreen_ViewInStrategyWatch_ShowAllExitSignals, "", "");
				strategyWatchFilter.ShowAllExitSignals();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void ContextMenu_ShowAllSignals_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				ServerLogger.Instance.
					LogAction(ServerLogMessageType.BackTestingScreen_ViewInStrategyWatch_ShowAllSignals, "", "");
				strategyWatchFilter.ShowAllSignals();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void ContextMenu_ShowAllData_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				ServerLogger.Instance.
					LogAction(ServerLogMessageType.BackTestingScreen_ViewInStrategyWatch_ShowAllData, "", "");
				// Clears every strategy, company and signal filter at once.
				strategyWatchFilter.ShowAllStrategiesAndCompaniesAndSignals();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		public void noteFilter_PerformAction(object sender, System.EventArgs e)
		{
			try
			{
				// The note bar's action link does the same as the Show All Data menu item.
				this.ContextMenu_ShowAllData_Click(null, null);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void ContextMenuColumn_ColumnsAutoReSize_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.myGrid.Cols.AutoWidth();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void ContextMenu_GridColorsItem_Click(System.Object sender, System.EventArgs e)
		{
			TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.OpenGridColorsPropertiesScreen();
		}

		private void ContextMenu_Properties_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// The current on-screen column order is written into properties first, so the
				// dialog starts from what the user sees.
				this._Properties.VisibleColumns = this.GetPropertiesVisibleColumns();
				
            	// The dialog edits a clone, so Cancel leaves the live properties untouched apart
            	// from the refreshed column list.
            	clsBackTesting_Screen_StrategyWatch_Properties properties =
            		(clsBackTesting_Screen_StrategyWatch_Properties)clsPropertiesReadWrite.CloneProperties(_Properties);
            	var strategyWatchPropertiesDialog = new StrategyBackTestingStrategyWatchPropertiesDialog(properties);
            	strategyWatchPropertiesDialog.StartPosition = FormStartPosition.CenterParent;
            	
				if (strategyWatchPropertiesDialog.ShowDialog(this) == DialogResult.OK)
				{
					this._Properties = strategyWatchPropertiesDialog.Properties;
					// Accepting reloads the properties and resets the screen, which also refetches
					// history.
					this.LoadDefault(this._Properties);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		
		private void ContextMenu_ViewInStrategiesPerformanceItem_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				ServerLogger.Instance.
					LogAction(ServerLogMessageType.ContextMenu_ViewInAssitanceFormRequested,
				          StrategyBackTestingDialog.Instance.GetActiveDockPanelName(), 
				          StrategyBackTestingDialog.Instance.GetDockPanelName(StrategyBackTestingDialog.Instance.DockPanel_StrategiesPerformance));

				// Each View In handler needs a record with a strategy ID that still resolves to a
				// known strategy; otherwise nothing is raised.
				if (this.recordInfo == null)
				{
					return;
				}
				
				string strategyID = this.recordInfo.StrategyID;
				if (string.IsNullOrEmpty(strategyID))
				{
					return;
				}
				
				cls_BackTesting_Info strategy =
					cls_StrategyBackTesting_Operation.Instance.GetStrategy(strategyID);
				if (strategy == null)
				{
					return;
				}

				if (this.ShowStrategiesPerformanceRequestedEvent != null)
				{
					// The interval passed is the strategy's DataInterval, not the interval stored
					// on the row.
					this.ShowStrategiesPerformanceRequestedEvent(strategy.DataInterval,
					                                             "Screen_StrategiesPerformance",
					                                             strategyID);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void ContextMenu_ViewInHistoricalData_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				ServerLogger.Instance.
					LogAction(ServerLogMessageType.ContextMenu_ViewInAssitanceFormRequested,
				          StrategyBackTestingDialog.Instance.GetActiveDockPanelName(), 
				          StrategyBackTestingDialog.Instance.GetDockPanelName(StrategyBackTestingDialog.Instance.DockPanel_StrategiesPerformance));

				if (this.recordInfo == null)
				{
					return;
				}
				
				string strategyID = this.recordInfo.StrategyID;
				if (string.IsNullOrEmpty(strategyID))
				{
					return;
				}
				
				cls_BackTesting_Info strategy =
					cls_StrategyBackTesting_Operation.Instance.GetStrategy(strategyID);
				if (strategy == null)
				{
					return;
				}

				if (this.ShowStrategyHistoryRequestedEvent != null)
				{
					this.ShowStrategyHistoryRequestedEvent(strategy.DataInterval,
					                                       "Screen_Strategy",
					                                       strategyID);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void ContextMenu_ViewInChartItem_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				ServerLogger.Instance.
					LogAction(ServerLogMessageType.ContextMenu_ViewInAssitanceFormRequested,
				          StrategyBackTestingDialog.Instance.GetActiveDockPanelName(), 
				          StrategyBackTestingDialog.Instance.GetDockPanelName(StrategyBackTestingDialog.Instance.DockPanel_StrategiesPerformance));

				if (this.recordInfo == null)
				{
					return;
				}
				
				string strategyID = this.recordInfo.StrategyID;
				if (string.IsNullOrEmpty(strategyID))
				{
					return;
				}
				
				cls_BackTesting_Info strategy =
					cls_StrategyBackTesting_Operation.Instance.GetStrategy(strategyID);
				if (strategy == null)
				{
					return;
				}

				if (this.ShowChartRequestedEvent != null)
				{
					this.ShowChartRequestedEvent(strategy.DataInterval,
					                             "Screen_StrategyChart",
					                             strategyID);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void ContextMenu_ViewInCompaniesPerformanceItem_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				ServerLogger.Instance.
					LogAction(ServerLogMessageType.ContextMenu_ViewInAssitanceFormRequested,
				          StrategyBackTestingDialog.Instance.GetActiveDockPanelName(), 
				          StrategyBackTestingDialog.Instance.GetDockPanelName(StrategyBackTestingDialog.Instance.DockPanel_StrategiesPerformance));

				if (this.recordInfo == null)
				{
					return;
				}
				
				string strategyID = this.recordInfo.StrategyID;
				if (string.IsNullOrEmpty(strategyID))
				{
					return;
				}
				
				cls_BackTesting_Info strategy =
					cls_StrategyBackTesting_Operation.Instance.GetStrategy(strategyID);
				if (strategy == null)
				{
					return;
				}

				if (this.ShowComanyPerformanceRequestedEvent != null)
				{
					this.ShowComanyPerformanceRequestedEvent(strategy.DataInterval,
					                                         "Screen_CompaniesPerformance",
					                                         strategyID);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		public string GetActiveSymbol()
		{
			return null;
		}
		#endregion
		#endregion

		#region IScreen
		public void NotesUpdated(string symbol)
		{
		}
		
		public void OnMarketOpenReset(string marketAbrv)
        {
        }

		public void Reset()
		{
			try
			{
				// Listeners reload their report before this grid clears and resubscribes.
				if (this.StrategyBackTesting_Strategy_StrategyLoadReportRequestedEvent != null)
				{
					this.StrategyBackTesting_Strategy_StrategyLoadReportRequestedEvent();
				}
				
				// Rows are cleared before resubscribing, so live pushes arriving during the
				// history fetch go to the top of an empty grid and history rows append below them.
				this.myGrid.Rows.Clear();
				this.StrategiesWatchOperation.CheckAndDeleteNotRequiredStrategies();
				// Topics are always unregistered, and they are re-registered only when watching is
				// allowed, so without permission the screen stays empty and unsubscribed.
				this.StrategiesWatchOperation.UnRegisterTopicsList();
				
				if (cls_StrategyBackTesting_Operation.Instance.IsBackTesting_Allow_Watch_AddAlert)
				{
					this.StrategiesWatchOperation.UpdateSubscribedTopicsAndSubscribe();
					
					//Get history data
					string key = this.WindowGUID + "_GetStrategyWatchHistory";
					this._asyncRequestInfo = new Common.AsyncWorker.clsRequestInfo(key);
					this._asyncRequestInfo.MethodName = this.LoadHistoricalData;
					this._asyncRequestInfo.Parameters = new object[]{};
					Common.AsyncWorker.AsyncWorker.GetInstance.AddRequest(key, this._asyncRequestInfo);
					// The loading panel is shown after queuing and hidden by LoadHistoricalData
					// when the fetch ends.
					this.socketLoadingPanel.ShowLoadingImage();
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		public void UpdateAutoLinkScreen(string symbol)
		{
			return;
		}

		public void PrintPreviewScreen()
		{
			this.PrintPreviewWindow();
		}

		public void PrintScreen()
		{
			this.PrintWindow();
		}
		
		public override void PrintWindow()
        {
		    try
		    {
		        // Printing and preview both use the Office 2007 blue style on the grid, as it
		        // appears on screen.
		        this.MyPrintManager.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.iGPrintingStyleOffice2007Blue;
		        this.MyPrintManager.Print(this.myGrid);
		    }
		    catch (Exception ex)
		    {
		        ServerLogger.Instance.LogError(ex);
		    }
		}
		
		public override void PrintPreviewWindow()
		{
			try
			{
				this.MyPrintManager.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.iGPrintingStyleOffice2007Blue;
				this.MyPrintManager.PrintPreview(this.myGrid);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		#endregion
		
		#region StrategyBackTesting_Strategy
		public void LoadDefault(clsBackTesting_Screen_Strategy_Properties properties)
		{}
		
		public void RefreshAlerts()
		{
		}
		
		public void StrategyIdChanged(string oldId, string newId)
		{
			try
			{
				// Only a watched strategy triggers the change: the new ID is added, and the old ID
				// is not removed here.
				if (this.StrategiesWatchOperation.GetAllStrategies().Contains(oldId))
				{
					this.StrategiesWatchOperation.AddStrategy(newId);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		public void StrategyDeleted(string id)
		{}
		
		public int StrategyWatchStrategyiesCount()
		{
			// The count comes from the watch operation's list, the same source EditWatchStrategies
			// compares against.
			return this.StrategiesWatchOperation.GetAllStrategies().Count;
		}
		
		public List<string> GetSelectedSymbols()
		{
			return null;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; subscriber removal happens in
			// OnDisposed after the Disposed event fires.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets font-based autoscaling and the form text, and wires Disposed to unregister the
		/// subscriber and Shown to start the visibility and strategy checks.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "MDI_Child_StrategyBackTesting_StrategyWatch";
			this.Disposed += new System.EventHandler(this.OnDisposed);
			this.Shown += new System.EventHandler(this.MDI_Child_StrategyBackTesting_StrategyWatch_Shown);
		}
	}
}
