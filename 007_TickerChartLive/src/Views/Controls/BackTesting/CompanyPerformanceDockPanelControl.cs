/*
 * Hosts a back-testing dock panel that links a company watchlist, a toolbar, a per-symbol strategy
 * report, a strategy actions list and a chart. Toolbar and watchlist choices (symbol, interval,
 * period, strategy group) go into the strategy screen, which reloads its report. A strategy change
 * then drives the actions screen, whose actions are drawn on the chart. Settings round-trip
 * through one properties object: GetProperties fills it from the live screens, and SetProperties
 * restores the XML layout, matching saved window GUIDs to screens before applying the stored
 * values. The panel registers with two operation singletons when built and removes itself when
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Interfaces;
using Common.Market;
using Common.ServerLogger;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.DockContentCreator;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.Watchlist;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartLive.Views.Screens.StrategyBackTesting;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using ObtaRia;
using FenvoVo.Menu.Toolbar;
using FenvoVo.Menu;
using FenvoVo.CustomControls;
using TickerChartLive_Properties;
using TickerChartDocking.Docking;
namespace TickerChartLive.Views.Controls.BackTesting
{
	/// <summary>
	/// Implements the two subscriber interfaces under which the constructor registers this panel
	/// with the back-testing and strategies-watchlist operation singletons.
	/// </summary>
	public class CompanyPerformanceDockPanelControl : DockPanel, IStrategyBackTesting_Watchlist, IStrategyWatchlistSubscriber
	{
		
		/// <summary>
		/// Null until the first BuildWatchlist call, which replaces it with a new dialog each time;
		/// GetProperties checks for null before reading watchlist state.
		/// </summary>
		public StrategyBackTestingWatchlistDialog Watchlist;
		private StrategyBackTestingStrategyBySymbolScreen strategy;
		
		public StrategyBackTestingStrategyBySymbolScreen Strategy {
			get { return strategy; }
			// Each assignment makes the screen a document-only pane without auto-link or close
			// buttons and routes its events to this panel's handlers.
			set {
				strategy = value;
				strategy.AutoLinkButtonVisible = false;
				strategy.CloseButtonVisible = false;
				strategy.DockAreas = DockAreas.Document;
				// A report load request clears the actions list, and a strategy change reloads the
				// actions for the new strategy, interval, period and symbol.
				strategy.StrategyLoadReportRequested += new StrategyBackTestingStrategyScreen.StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler(Strategy_LoadReportRequested);
				strategy.StrategyBySymbolChanged += new StrategyBackTestingStrategyBySymbolScreen.StrategyBackTesting_StrategyBySymbol_StrategyChangedEventHandler(Strategy_StrategyChanged);
				strategy.ShowStrategiesPerformanceRequested += new StrategyBackTestingStrategyScreen.ShowStrategiesPerformanceRequestedEventHandler(Strategy_ShowStrategiesPerformanceRequested);
				strategy.ShowChartRequested += new StrategyBackTestingStrategyScreen.ShowChartRequestedEventHandler(Strategy_ShowChartRequested);
				strategy.ShowStrategyHistoryRequested += new StrategyBackTestingStrategyScreen.ShowStrategyHistoryRequestedEventHandler(Strategy_ShowStrategyHistoryRequested);
			}
		}
		private ChartLiveBackTestingScreen chartScreen;
		public ChartLiveBackTestingScreen ChartScreen {
			get { return chartScreen; }
			// Configured like Strategy; its show-in-chart click opens the full back-testing dialog
			// for the clicked symbol.
			set {
				chartScreen = value;
				chartScreen.AutoLinkButtonVisible = false;
				chartScreen.CloseButtonVisible = false;
				chartScreen.DockAreas = DockAreas.Document;
				chartScreen.ShowInChartClicked += new ChartLiveBackTestingScreen.ShowInChartClickedEventHandler(ShowInChartScreenClicked);
			}
		}
		private StrategyBackTestingActionsScreen actions;
		public StrategyBackTestingActionsScreen Actions {
			get { return actions; }
			// Configured like Strategy; a report load request clears the chart, and loaded actions
			// are drawn on the chart.
			set {
				actions = value;
				actions.AutoLinkButtonVisible = false;
				actions.CloseButtonVisible = false;
				actions.DockAreas = DockAreas.Document;
				actions.LoadReportRequested += new StrategyBackTestingActionsScreen.StrategyBackTesting_Actions_LoadReportRequestedEventHandler(Actions_LoadReportRequested);
				actions.LoadActionsOnChart += new StrategyBackTestingActionsScreen.StrategyBackTesting_Actions_LoadActionsOnChartEventHandler(Actions_LoadActionsOnChart);
			}
		}
		
		/// <summary>
		/// Reads and writes the dock portion on the side where BuildWatchlist docks the watchlist:
		/// right when GlobalFlags.IsArabic, left otherwise. The getter's int cast truncates a
		/// fractional portion, so 250.7 reads as 250.
		/// </summary>
		public int WatchListWidth {
			get {
				if (GlobalFlags.IsArabic) {
					return (int)DockRightPortion;
				}
				return (int)DockLeftPortion;
			}
			set {
				if (GlobalFlags.IsArabic) {
					DockRightPortion = value;
				} else {
					DockLeftPortion = value;
				}
			}
		}
		
		/// <summary>
		/// Holds the last restored, defaulted or saved settings. SetProperties or LoadDefaultPage
		/// must assign it before GetContentFromPersistString and ApplyPropertiesToScreens read it.
		/// </summary>
		private clsBackTesting_DockPanel_CompanyPerformance_Properties companyPerformanceProperties;
		
		public clsProperties Properties {
			get { return GetProperties(); }
			// The cast sits outside SetProperties' try block, so passing any other clsProperties
			// type throws InvalidCastException to the caller instead of being logged.
			set { SetProperties((clsBackTesting_DockPanel_CompanyPerformance_Properties)value); }
		}
		
		/// <summary>
		/// Callback handed to LoadFromXml, which calls it once per persisted content to rebuild
		/// that screen.
		/// </summary>
		private DeserializeDockContent deserializeDockContent;
		internal BackTestingDockPanelToolBarControl toolbar;
		
		public CompanyPerformanceDockPanelControl(DockPanelType dockPanelType) : base(dockPanelType)
		{
			// Any exception during setup is logged and not rethrown, so a failure can leave the
			// panel partly configured.
			try
			{
				deserializeDockContent = GetContentFromPersistString;
				
				toolbar = new BackTestingDockPanelToolBarControl();
				toolbar.Dock = System.Windows.Forms.DockStyle.Top;
				toolbar.VideoTutorialItem.Url = Common.VideoTutorialID.LifeBackTesting_StrategyCompanyPerformance;
				toolbar.Location = new System.Drawing.Point(0, 0);
				toolbar.Name = "CustomToolbar1";
				toolbar.Padding = new System.Windows.Forms.Padding(5);
				toolbar.Size = new System.Drawing.Size(794, 30);
				toolbar.TabIndex = 16;
				toolbar.TabStop = true;
				// The toolbar's direction follows the same language flag that picks the
				// watchlist's docking side.
				toolbar.RightToLeft = GlobalFlags.IsArabic ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;

				// Interval, period, strategy-group and refresh events reload the strategy report;
				// symbol selection moves the watchlist's selection, and watchlist selection
				// reloads the company list.
				toolbar.IntervalChanged += IntervalChanged;
				toolbar.PeriodChanged += Period_MBI_SelectedValueChanged;
				toolbar.StrategyTypeChanged += Strategy_MBI_SelectedValueChanged;
                toolbar.RefreshRequested += CustomToolbar1_RefreshRequested;
				toolbar.SymbolAutoComplete.ItemSelected += AutoComplete_ItemSelected;
                toolbar.WatchlistsItem.WatchlistSelected += HandleWatchlistSelected;
				
				ActiveAutoHideContent = null;
				Dock = System.Windows.Forms.DockStyle.Fill;
				DockPaddingLeft = 0;
				DockPaddingRight = 0;
				Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
				ToolbarVisibility = ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.AutoHideToolbar_Visibility;
				DockBackColor = ObtaRia.Main.CurrentTheme.DockPanelBackColor;
				DockInternalBorderColor = ObtaRia.Main.CurrentTheme.DockPanelInternalBorderColor;
				DocumentStyle = DocumentStyle.DockingWindow;
				Controls.Add(toolbar);
				// Registration lets both singletons notify this panel; OnDisposed removes both
				// registrations.
				cls_StrategyBackTesting_Operation.Instance.RegisterWatchlistSubscriber(this);
				cls_StrategiesWatchlistOperation.Instance.RegisterSubscriber(this);
				
				Disposed += OnDisposed;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Unregisters from the two singletons that the constructor registered with.
		/// </summary>
		private void OnDisposed(object sender, EventArgs eventArgs)
		{
			cls_StrategyBackTesting_Operation.Instance.RemoveWatchlistSubscriber(this);
			cls_StrategiesWatchlistOperation.Instance.RemoveSubscriber(this);
		}
		
		/// <summary>
		/// Updates the stored properties object in place and returns that same object. If a step
		/// throws, fields written before it keep their new values and later fields keep their old
		/// ones.
		/// </summary>
		private clsBackTesting_DockPanel_CompanyPerformance_Properties GetProperties()
		{
			try
			{
				companyPerformanceProperties.PageLayout = this.SaveAsXml();
				companyPerformanceProperties.StrategyProperties = this.Strategy.Properties;
				companyPerformanceProperties.ChartProperties = this.ChartScreen.Properties;
				companyPerformanceProperties.ActionsProperties = this.Actions.Properties;
				// Width is saved only when a watchlist exists. Visibility, ids and symbol are read
				// only while it is undisposed; otherwise they keep their previous values.
				if (this.Watchlist != null)
				{
					companyPerformanceProperties.WatchListWidth = WatchListWidth;
					
					if (!this.Watchlist.IsDisposed)
					{
						// Counts as visible only when docked to a side. An auto-hidden watchlist
						// saves false, which BuildWatchlist turns back into the matching auto-hide
						// state.
						companyPerformanceProperties.IsWatchlistVisible = this.Watchlist.DockState == DockState.DockLeft | this.Watchlist.DockState == DockState.DockRight;
						
						companyPerformanceProperties.WatchListId = this.Watchlist.WatchlistID;
						
						companyPerformanceProperties.SectorId = this.Watchlist.SectorID;
						
						companyPerformanceProperties.Symbol = this.Watchlist.SelectedSymbol;
					}
				}
				else
				{
					companyPerformanceProperties.IsWatchlistVisible = false;
				}
				
				// Toolbar and strategy selections are saved whether or not a watchlist exists.
				companyPerformanceProperties.StrategyWatchlistID = this.toolbar.StrategyWatchlistId;
				
				companyPerformanceProperties.Interval = this.toolbar.Interval;
				
				companyPerformanceProperties.Period = this.toolbar.Period;
				
				companyPerformanceProperties.StrategyId = this.Strategy.SelectedStrategy;
				
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
			return companyPerformanceProperties;
		}
		
		private void SetProperties(clsBackTesting_DockPanel_CompanyPerformance_Properties lProperties)
		{
			try
			{
				// When the application's screen theme differs from its general-format current
				// theme, the incoming properties recolor themselves first.
				if (ApplicationStateService.Instance.ApplicationProperties.ScreenTheme != ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme)
				{
					lProperties.SetThemeColors();
				}
				// Stored before LoadFromXml because GetContentFromPersistString matches each
				// window GUID against these properties.
				companyPerformanceProperties = lProperties;
				// An empty or whitespace-only layout skips the restore, so Strategy, ChartScreen
				// and Actions must already be assigned before ApplyPropertiesToScreens uses them.
				if (!string.IsNullOrEmpty(companyPerformanceProperties.PageLayout.Trim()))
				{
					this.LoadFromXml(companyPerformanceProperties.PageLayout, deserializeDockContent);
				}
				ApplyPropertiesToScreens();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Parses a persist string of the form TypeName|WindowGUID. Any other part count returns
		/// null; for example, "A|B|C" splits into three parts.
		/// </summary>
		private IDockContent GetContentFromPersistString(string persistString)
		{
			try
			{
				string[] strParsedValues = persistString.Split('|');
				
				if (strParsedValues.Length != 2)
					return null;
				
				string TypeName = strParsedValues[0];
				
				// A new content is created from the type name and given the saved GUID, so it
				// keeps the same identity on the next save.
				TCDockContent dockContent = DockContentCreationHelper.Instance.GetDockContent(TypeName);
				
				dockContent.DockAreas = DockAreas.Document;
				
				((IScreen)dockContent).WindowGUID = strParsedValues[1];
				
				// The GUID decides which screen property the content fills, after its tab and
				// screen properties are applied. A GUID matching none of the three is still
				// returned, docked, but assigned to no property.
				if (strParsedValues[1] == companyPerformanceProperties.StrategyProperties.WindowGUID)
				{
					dockContent.SetTabProperties((clsTabProperties)companyPerformanceProperties.StrategyProperties);
					((IScreen)dockContent).Properties = companyPerformanceProperties.StrategyProperties;
					this.Strategy = dockContent as StrategyBackTestingStrategyBySymbolScreen;
				}
				else if (strParsedValues[1] == companyPerformanceProperties.ChartProperties.WindowGUID)
				{
					dockContent.SetTabProperties((clsTabProperties)companyPerformanceProperties.ChartProperties);
					((IScreen)dockContent).Properties = companyPerformanceProperties.ChartProperties;
					this.ChartScreen = dockContent as ChartLiveBackTestingScreen;
				}
				else if (strParsedValues[1] == companyPerformanceProperties.ActionsProperties.WindowGUID)
				{
					dockContent.SetTabProperties((clsTabProperties)companyPerformanceProperties.ActionsProperties);
					((IScreen)dockContent).Properties = companyPerformanceProperties.ActionsProperties;
					this.Actions = dockContent as StrategyBackTestingActionsScreen;
				}
				return dockContent;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
			return null;
		}
		
		/// <summary>
		/// Discards the current contents and builds the default layout: strategy as the document,
		/// the chart below it, and actions tabbed beside the chart, with the chart shown in front.
		/// </summary>
		public void LoadDefaultPage()
		{
			try
			{
				this.ClearContents();
				// Defaults are loaded before the screens are created so that
				// ApplyPropertiesToScreens has values to push.
				companyPerformanceProperties = (clsBackTesting_DockPanel_CompanyPerformance_Properties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsBackTesting_DockPanel_CompanyPerformance_Properties));
				
				this.Strategy = new StrategyBackTestingStrategyBySymbolScreen();
				
				this.Actions = new StrategyBackTestingActionsScreen();
				
				this.ChartScreen = new ChartLiveBackTestingScreen();
				
				this.Strategy.Show(this, DockState.Document);
				// A proportion of 0.5 splits the strategy pane so the chart takes half of it,
				// below.
				ChartScreen.Show(this.Strategy.Pane, DockAlignment.Bottom, 0.5);
				// Actions is shown as a document first, then moved into the chart's pane as a tab
				// at index 1.
				Actions.Show(this.ChartScreen.DockPanel, DockState.Document);
				Actions.DockTo(this.ChartScreen.Pane, DockStyle.Fill, 1);
				// Activating the chart and making it the pane's active content keeps the chart,
				// not actions, as the visible tab.
				this.ChartScreen.Activate();
				this.ChartScreen.Pane.ActiveContent = this.ChartScreen;
				ChartScreen.AutoHideToolbarExpansionState = AutoHideToolbarExpansionState.Collapse;
				
				ApplyPropertiesToScreens();
				
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Pushes the stored values into the toolbar, a rebuilt watchlist and the strategy screen.
		/// The watchlist must be rebuilt before its SelectedSymbol is set.
		/// </summary>
		private void ApplyPropertiesToScreens()
		{
			this.toolbar.SectorId = companyPerformanceProperties.SectorId;
			
			this.toolbar.WatchlistId = companyPerformanceProperties.WatchListId;
			
			this.Strategy.SectorId = companyPerformanceProperties.SectorId;
			
			this.Strategy.WatchListId = companyPerformanceProperties.WatchListId;
			
			// Rebuilds the watchlist from the stored visibility, width, watchlist id and sector
			// id, replacing any existing one.
			this.BuildWatchlist(companyPerformanceProperties.IsWatchlistVisible, companyPerformanceProperties.WatchListWidth, companyPerformanceProperties.WatchListId, companyPerformanceProperties.SectorId);
			
			this.Watchlist.SelectedSymbol = companyPerformanceProperties.Symbol;
			
			this.toolbar.StrategyWatchlistId = companyPerformanceProperties.StrategyWatchlistID;
			
			this.toolbar.Interval = companyPerformanceProperties.Interval;
			
			this.toolbar.Period = companyPerformanceProperties.Period;
			
			// Refills the period menu for the restored interval; its return value is ignored here
			// because the stored period is applied to Strategy below.
			this.toolbar.ReFillPeriods(toolbar.Interval);
			
			// Strategy selection, group, interval and period are copied last, from the same stored
			// values given to the toolbar.
			this.Strategy.SelectedStrategy = companyPerformanceProperties.StrategyId;
            
			this.Strategy.StrategyWatchlistID = companyPerformanceProperties.StrategyWatchlistID;
			
			this.Strategy.Interval = companyPerformanceProperties.Interval;
			
			this.Strategy.Period = companyPerformanceProperties.Period;
		}
		
		/// <summary>
		/// Refills the strategy-group list, adopts the id FillStrategyWatchlists returns and
		/// reloads the report. The toolbar refresh button runs this path.
		/// </summary>
		public void Reset()
		{
			try
			{
				this.Strategy.StrategyWatchlistID = this.toolbar.FillStrategyWatchlists();
				this.Strategy.LoadReport();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Closes any existing watchlist and creates a new one on every call. Handlers attach only
		/// to the new instance, and its company list loads before it is shown.
		/// </summary>
		public void BuildWatchlist(bool isVisible, int chartWatchListWidth, string watchListId, string sectorId)
		{
			try
			{
				if (this.Watchlist != null)
				{
					this.Watchlist.DockHandler.Close();
				}
				
				Watchlist = new StrategyBackTestingWatchlistDialog();
				
				// Limited to side docking with user docking off, so it stays on the side chosen
				// below.
				Watchlist.DockAreas = DockAreas.DockLeft | DockAreas.DockRight;

				Watchlist.AllowEndUserDocking = false;
				
				Watchlist.DockHandler.Focusable = false;
				
				Watchlist.CompanyChanged += Watchlist_CompanyChanged;

				Watchlist.LoadWatchlistCompaniesList(watchListId, sectorId);
				
				Watchlist.ShowChartRequested += Watchlist_ShowChartRequested;
				Watchlist.ShowStrategiesPerformanceRequested += Watchlist_ShowStrategyPerformanceRequested;
				
				if (GlobalFlags.IsArabic)
				{
					// A hidden watchlist becomes auto-hide on the same side, so the user can still
					// expand it from the edge.
					this.Watchlist.Show(this, isVisible ? DockState.DockRight : DockState.DockRightAutoHide);
				}
				else
				{
					this.Watchlist.Show(this, isVisible ? DockState.DockLeft : DockState.DockLeftAutoHide);
				}
				
				// Width is applied after Show, through the dock portion of the side just used.
				this.WatchListWidth = chartWatchListWidth;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		#region "Event handlers"

		/// <summary>
		/// Syncs the toolbar's autocomplete, then reloads the strategy report only for an
		/// authorized symbol that differs from the current one. Reselecting the same symbol does
		/// not reload.
		/// </summary>
		private void Watchlist_CompanyChanged(string symbol)
		{
			try
			{
				this.toolbar.SymbolAutoComplete.SetSelectedItem(symbol);
				
				if ((this.Strategy != null)
				    && TickerChartLive.Services.Markets.MarketsInfoService.Instance.SymbolIsAuthorized(symbol)
				    && this.Strategy.Symbol != symbol)
				{
					Strategy.Symbol = symbol;
					Strategy.LoadReport();
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Empties the actions list when a new strategy report starts loading, so actions from the
		/// previous report are not left on screen.
		/// </summary>
		private void Strategy_LoadReportRequested()
		{
			try
			{
				if (this.Actions != null && this.ChartScreen != null)
				{
					this.Actions.EmptyScreen();
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Hands the chosen strategy, interval, period and symbol to the actions screen and reloads
		/// it. Loaded actions then reach the chart through Actions_LoadActionsOnChart.
		/// </summary>
		private void Strategy_StrategyChanged(string strategyID, string interval, EnumPeriods period, string symbol)
		{
			try
			{
				if (this.Actions != null)
				{
					this.Actions.Symbol = symbol;
					this.Actions.Interval = interval;
					this.Actions.Period = period;
                    this.Actions.SelectedStrategyIdentifier = strategyID;
					this.Actions.LoadReport();
				}
			}
			catch (Exception ex)
			{
                ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Sets the strategy's indicators on the chart first, then its actions for the given
		/// symbol, interval and period.
		/// </summary>
		private void Actions_LoadActionsOnChart(string strategyId, string symbol, string interval, EnumPeriods period, List<cls_StrategyAction_Info> actions)
		{
			try
			{
				if (this.ChartScreen != null)
				{
					ChartScreen.SetStrategyIndicators(strategyId);
					
					this.ChartScreen.SetActions(symbol, interval, period, actions);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Clears the chart for the actions screen's selected strategy when the actions report
		/// reloads.
		/// </summary>
		private void Actions_LoadReportRequested()
		{
			try
			{
				if (this.ChartScreen != null)
				{
					this.ChartScreen.EmptyScreen(this.Actions.SelectedStrategyIdentifier);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Opens the back-testing dialog using the toolbar's watchlist, sector, interval and
		/// strategy group, plus the actions screen's selected strategy.
		/// </summary>
		private void ShowInChartScreenClicked(string symbol)
		{
			try
			{
				StrategyBackTestingDialog.ShowChat(this.toolbar.WatchlistId, this.toolbar.SectorId, symbol, this.toolbar.Interval, this.toolbar.StrategyWatchlistId, Actions.SelectedStrategyIdentifier);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Has no try block, so exceptions from the dialog propagate to whatever raised the event.
		/// </summary>
		private void Strategy_ShowStrategyHistoryRequested(string interval, string strategyWatchlistId, string strategyId)
		{
			StrategyBackTestingDialog.ShowStrategyHistory(interval, strategyWatchlistId, strategyId);
		}
		
		/// <summary>
		/// Uses the chart's current symbol rather than the watchlist selection.
		/// </summary>
		private void Strategy_ShowChartRequested(string interval, string strategyWatchlistId, string strategyId)
		{
			try
			{
				StrategyBackTestingDialog.ShowChat(this.toolbar.WatchlistId, this.toolbar.SectorId, this.ChartScreen.CompanySymbol, interval, strategyWatchlistId, strategyId);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Has no try block; like the chart request, it takes its symbol from the chart screen.
		/// </summary>
		private void Strategy_ShowStrategiesPerformanceRequested(string interval, string strategyWatchlistId, string strategyId)
		{
			StrategyBackTestingDialog.ShowStrategyPerformance(this.toolbar.WatchlistId, this.toolbar.SectorId, this.ChartScreen.CompanySymbol, interval, strategyWatchlistId, strategyId);
		}
		
		/// <summary>
		/// Watchlist, sector and symbol come from the request; interval, strategy group and
		/// strategy come from the toolbar and actions screen.
		/// </summary>
		private void Watchlist_ShowChartRequested(string watchlistId, string sectorId, string symbol)
		{
			try
			{
				StrategyBackTestingDialog.ShowChat(watchlistId, sectorId, symbol, this.toolbar.Interval, this.toolbar.StrategyWatchlistId, Actions.SelectedStrategyIdentifier);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		private void Watchlist_ShowStrategyPerformanceRequested(string watchlistId, string sectorId, string symbol)
		{
			StrategyBackTestingDialog.ShowStrategyPerformance(watchlistId, sectorId, symbol, this.toolbar.Interval, this.toolbar.StrategyWatchlistId, Actions.SelectedStrategyIdentifier);
		}
		
		#endregion
        
        /// <summary>
        /// After setting the id, reads the sector back from the watchlist so the toolbar shows the
        /// pair the watchlist holds, then reloads its companies.
        /// </summary>
        private void HandleWatchlistSelected(string watchlistId)
        {
            this.Watchlist.WatchlistID = watchlistId;
            
            this.toolbar.WatchlistId = this.Watchlist.WatchlistID;
            
            this.toolbar.SectorId = this.Watchlist.SectorID;
            
            this.Watchlist.LoadWatchlistCompaniesList(this.Watchlist.WatchlistID, this.Watchlist.SectorID);
        }
        
        /// <summary>
        /// The clicked menu item's Tag holds the strategy-group id, which is logged and then
        /// applied before the report reloads.
        /// </summary>
        private void Strategy_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.Strategy.StrategyWatchlistID = ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);
                
                ServerLogger.Instance.LogAction(ServerLogMessageType.STRATEGIESGROUP_SELECTED, this.Strategy.StrategyWatchlistID);
                this.Strategy.LoadReport();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Logs the refresh action with an empty detail, then reruns Reset.
        /// </summary>
        private void CustomToolbar1_RefreshRequested(object sender, EventArgs eventArgs)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.REFRESH_PERFORMED, string.Empty);
			
			this.Reset();
		}
  
        /// <summary>
        /// A new interval refills both menus for that interval. The strategy adopts the period and
        /// group they return before the report reloads.
        /// </summary>
        private void IntervalChanged(string intervalName)
		{
			try
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.INTERVAL_SELECTED, intervalName);
				this.Strategy.Period = this.toolbar.ReFillPeriods(intervalName);
				this.Strategy.StrategyWatchlistID = this.toolbar.FillStrategyWatchlists();
				this.Strategy.Interval = intervalName;
				
				this.Strategy.LoadReport();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// The menu item's Tag is unboxed as EnumPeriods; a Tag of another type throws, and the
		/// exception is logged.
		/// </summary>
		private void Period_MBI_SelectedValueChanged(object sender, EventArgs e)
		{
			try
			{
				this.Strategy.Period = (EnumPeriods)((FlatToolbarSubItem)sender).Tag;
				ServerLogger.Instance.LogAction(ServerLogMessageType.PERIOD_SELECTED, this.Strategy.Period.ToString());
				this.Strategy.LoadReport();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Has no try block; picking a company in the autocomplete only moves the watchlist's
		/// selection.
		/// </summary>
		private void AutoComplete_ItemSelected(CompanyRowInfo company)
		{
			this.Watchlist.SelectedSymbol = company.Symbol;
		}
		
		/// <summary>
		/// When the watchlist has no id, it falls back to the first toolbar watchlist item's Tag.
		/// With an empty menu the id stays empty, and the toolbar and company list are still
		/// refreshed.
		/// </summary>
		public void ReFillMarkets()
		{
			try
			{
				if (string.IsNullOrEmpty(this.Watchlist.WatchlistID) && this.toolbar.WatchlistsItem.MenuItems.Count() > 0)
				{
					this.Watchlist.WatchlistID = ConversionUtils.ToString(this.toolbar.WatchlistsItem.MenuItems.getAt(0).Tag);
				}
				
				this.toolbar.WatchlistId = this.Watchlist.WatchlistID;
				
				this.toolbar.SectorId = this.Watchlist.SectorID;
				
				this.Watchlist.LoadWatchlistCompaniesList(this.Watchlist.WatchlistID, this.Watchlist.SectorID);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
		
		/// <summary>
		/// Refills the groups and takes their default id; only when asked and the panel is visible
		/// does it switch to watchlistID. For example, a true flag while hidden keeps the default.
		/// The toolbar then mirrors the chosen id, and the report reloads.
		/// </summary>
		public void UpdateWatchlistInfo(string watchlistID, bool setAsCurrentWatchlist)
		{
			try
			{
				this.Strategy.StrategyWatchlistID = this.toolbar.FillStrategyWatchlists();
				if (setAsCurrentWatchlist && this.Visible)
				{
					this.Strategy.StrategyWatchlistID = watchlistID;
				}
				
				this.toolbar.StrategyWatchlistId = this.Strategy.StrategyWatchlistID;
				
				this.Strategy.LoadReport();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}
	}
}
