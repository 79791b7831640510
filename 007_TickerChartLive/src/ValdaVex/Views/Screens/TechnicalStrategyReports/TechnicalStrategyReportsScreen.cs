/*
 * Hosts a dockable grid screen that lists a watchlist's symbols as rows for a chosen technical
 * report type, interval and moving-average type, and passes pushed numerical report messages to a
 * real-time helper. All settings live in one clsTechnicalStrategyReportsProperties object, which
 * the toolbar, grid, real-time and context-menu helpers reach through this screen. The constructor
 * builds the helpers, grid and toolbar while updatingScreen blocks LoadReport. Later,
 * SetProperties or OnShown calls LoadReport, which refreshes toolbar text, rebuilds or unsorts the
 * grid, refills rows through SetWatchList and notifies the numerical report topic service.
 * Watchlist callbacks refill the rows when the shown watchlist changes, and both service
 * registrations are dropped when the form's Disposed event fires.
 */
using Common;

using Newtonsoft.Json;


using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NDde.Server;

using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Printing;


using FenvoVo;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls.CustomGridControl;

using TickerChartDocking.Docking;

using TickerChartLive.Services;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.NumericalReport;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Views.Screens.TickerChartDockContent;

using TickerChartLive_Properties;

using ObtaRia;


namespace TickerChartLive.Views.Screens.TechnicalStrategyReports
{
	public class TechnicalStrategyReportsScreen : TCDockContent, IScreen, IWatchlistSubscriber, INumericalReportSubscriber
	{
		/// <summary>
		/// The single settings object for this screen; the report type, moving-average type,
		/// interval and watchlist properties below read and write straight through it, and
		/// GetProperties returns this same instance rather than a new one.
		/// </summary>
		public clsTechnicalStrategyReportsProperties TechnicalStrategyReportsProperties;

		/// <summary>
		/// Each helper below is built with this screen and works on its grid, toolbar and settings,
		/// so the constructor creates them before anything that wires their handlers.
		/// </summary>
		public TechnicalStrategyReportsScreenAutoHideToolBar TechnicalStrategyReports_AutoHide;

		public TechnicalStrategyReportsScreenRealTime TechnicalStrategyReports_RealTime;

		public TechnicalStrategyReportsScreenGrid TechnicalStrategyReports_Grid;

		public TechnicalStrategyReportsScreenContextMenu TechnicalStrategyReports_ContextMenu;

		/// <summary>
		/// Wraps the grid's column and row layout so it can be stored in and restored from
		/// IGridLayout.
		/// </summary>
		private GridLayoutInfo m_layout;

		/// <summary>
		/// Starts true so that any LoadReport call made while the constructor runs does nothing;
		/// the constructor clears it only after every control and helper exists.
		/// </summary>
		private bool updatingScreen = true;

		internal CustomAutoHideToolbar panelToolbar;

		private CustomGridContainerControl CustomIGrid1ContainerControl_;

		private EvteRio.Windows.iGridLib.Printing.iGPrintManager iGPrintManager1;

		private System.ComponentModel.Container components;

		/// <summary>
		/// This screen type is what the authorization and open-screen limit checks below are keyed
		/// on.
		/// </summary>
		public override ScreenType Type
		{
			get
			{
				return ScreenType.NumericalAnalyzer;
			}
		}

		public override System.Drawing.Size DefaultSize
		{
			get
			{
				return new System.Drawing.Size(850, 500);
			}
		}

		public override string GetWatchlistID()
		{
			return TechnicalStrategyReportsProperties.WatchlistID;
		}

		/// <summary>
		/// Both the feature authorization and the per-type open-window limit must pass; either one
		/// failing makes the screen's features unavailable.
		/// </summary>
		protected override bool IsScreenSpecificFeaturesAreAuthorized
		{
			get
			{
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.NumericalAnalyzerReports))
					return false;

				if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
					return false;

				return true;
			}
		}

		/// <summary>
		/// A non-empty CustomTitle wins as is; otherwise the title is the translated
		/// "Numerical_Analysis" text, a space, and a name chosen by report type.
		/// </summary>
		public override TickerChartDocking.Docking.IWindowTitleInfo GetWindowTitleInfo()
		{
			WindowTitleInfo info = new WindowTitleInfo();
            info.Title = new WindowTitleTextItem(CustomTitle);
			if (String.IsNullOrEmpty(info.Title.Text))
			{
				string reportName = null ;
				// Mafter_Rsi35_65 falls through to the HigherHigh case and shares its title. A
				// type with no case leaves reportName null, and concatenating null adds nothing,
				// so the title ends in the base text plus a trailing space.
				switch(TechnicalReport_ReportType)
				{
					case TechnicalReportType.Mafter_Rsi35_65:
					case TechnicalReportType.HigherHigh:  reportName =   TcTextTranslation.ArabizingFormText("Higher_High_Report", 1);
					break;
					case TechnicalReportType.LowerLow:   reportName =   TcTextTranslation.ArabizingFormText("Lower_Low_Report",  2);
					break;
					case TechnicalReportType.MinOutside:  reportName =   TcTextTranslation.ArabizingFormText("Min_Outside_Day_Report", 3);
					break;
					case TechnicalReportType.MaxOutside:  reportName =   TcTextTranslation.ArabizingFormText("Max_Outside_Day_Report", 4);
					break;
					case TechnicalReportType.MA:    reportName =   TcTextTranslation.ArabizingFormText("Close_Below_Or_Above_MA_Report", 5);

					break;
				}

				info.Title = new WindowTitleTextItem(TcTextTranslation.ArabizingFormText("Numerical_Analysis", 0)  + " " + reportName);
			}
			return info;
		}

		/// <summary>
		/// The setter casts to clsTechnicalStrategyReportsProperties, so passing any other
		/// clsProperties subtype throws InvalidCastException.
		/// </summary>
		public clsProperties Properties
		{
			get
			{
				return GetProperties();
			}
			set
			{
				SetProperties((clsTechnicalStrategyReportsProperties)value);
			}
		}

		/// <summary>
		/// Copies the live window state (GUID, custom title, tab settings, grid layout, auto-link)
		/// into the shared settings object before handing it out, so a save always reflects what is
		/// on screen.
		/// </summary>
		private clsTechnicalStrategyReportsProperties GetProperties()
		{

			TechnicalStrategyReportsProperties.WindowGUID = WindowGUID;
			TechnicalStrategyReportsProperties.Title = CustomTitle;
			GetTabProperties(TechnicalStrategyReportsProperties);

			TechnicalStrategyReportsProperties.IGridLayout = m_layout.Layout;
			TechnicalStrategyReportsProperties.AutoLink = AutoLink;

			return TechnicalStrategyReportsProperties;
		}

		/// <summary>
		/// Order matters here: the watchlist ID is validated before LoadReport uses it, and the
		/// saved grid layout is applied only after LoadReport(true) has rebuilt the columns. The
		/// layout would otherwise land on columns that InitGrid then replaces. Sorting is cleared
		/// last so restored rows are not shown in a stale sort order.
		/// </summary>
		private void SetProperties(clsTechnicalStrategyReportsProperties properties)
		{
			this.TechnicalStrategyReportsProperties = properties;
			SetControlsProperties();
			this.CustomTitle = TechnicalStrategyReportsProperties.Title;
			AutoLink = TechnicalStrategyReportsProperties.AutoLink;

			SetTabProperties(TechnicalStrategyReportsProperties);
			TechnicalStrategyReportsProperties.WatchlistID = WatchlistsService.Instance.ValidateWatchlistID(TechnicalStrategyReportsProperties.WatchlistID);
			LoadReport(true);

			m_layout.Layout = TechnicalStrategyReportsProperties.IGridLayout;

			ClearSorting();
		}

		/// <summary>
		/// Produces the docking persist key from the type's full name and the window GUID, so each
		/// saved window is matched back to its own instance.
		/// </summary>
		protected override string GetPersistString()
		{
			return this.GetType() + ":" + WindowGUID;
		}


		public TechnicalReportType TechnicalReport_ReportType
		{
			get
			{
				return TechnicalStrategyReportsProperties.TechnicalStrategyReportType;
			}
			set
			{
				TechnicalStrategyReportsProperties.TechnicalStrategyReportType = value;
			}
		}

		public TechnicalReport_MA_TYPE TechnicalReport_MAType
		{
			get
			{
				return TechnicalStrategyReportsProperties.TechnicalReport_MAType;
			}
			set
			{
				TechnicalStrategyReportsProperties.TechnicalReport_MAType = value;
			}

		}

		public string TechnicalReportInterval
		{
			get
			{
				return TechnicalStrategyReportsProperties.TechnicalReportInterval;
			}
			set
			{
				TechnicalStrategyReportsProperties.TechnicalReportInterval = value;
			}
		}

		/// <summary>
		/// Reads through the container control, so it throws until InitDesigner has created
		/// CustomIGrid1ContainerControl_.
		/// </summary>
		internal FenvoVo.CustomControls.CustomGridControl.CustomGrid CustomIGrid1
		{
			get
			{
				return CustomIGrid1ContainerControl_.MainGrid;
			}
		}

		/// <summary>
		/// InitializeComponent runs first so the components container and the Disposed handler
		/// exist before anything else is built.
		/// </summary>
		public TechnicalStrategyReportsScreen()
		{
			{
				updatingScreen = true;

				iGPrintManager1 = new EvteRio.Windows.iGridLib.Printing.iGPrintManager();
				BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
				InitializeComponent();

				// The helpers must exist before InitDesigner, because InitDesigner subscribes grid
				// events to TechnicalStrategyReports_Grid's methods and building a delegate on a
				// null target throws.
				TechnicalStrategyReports_RealTime = new TechnicalStrategyReportsScreenRealTime(this);

				TechnicalStrategyReports_Grid = new TechnicalStrategyReportsScreenGrid(this);

				TechnicalStrategyReports_AutoHide = new TechnicalStrategyReportsScreenAutoHideToolBar(this);
				TechnicalStrategyReports_ContextMenu = new TechnicalStrategyReportsScreenContextMenu(this);

				// Defaults are loaded here, after the helpers exist and before the toolbar is
				// initialised from them.
				TechnicalStrategyReportsProperties = (clsTechnicalStrategyReportsProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsTechnicalStrategyReportsProperties));

                InitDesigner();

				// Created after InitDesigner because CustomIGrid1 is only reachable once the
				// container control exists.
				m_layout    = new GridLayoutInfo(CustomIGrid1);

				TechnicalStrategyReports_Grid.GridSorter = new iGridSorter(CustomIGrid1);

				TechnicalStrategyReports_AutoHide.InitFlatToolbar();
				TechnicalStrategyReports_ContextMenu.BuildContextMenuSymbol();

				// When the watchlist menu has entries, the first entry's Tag replaces the default
				// watchlist ID; with an empty menu the default stays.
				if (TechnicalStrategyReports_AutoHide.AutoHideToolBar_WatchList.MenuItems.Count > 0)
					TechnicalStrategyReportsProperties.WatchlistID = ConversionUtils.ToString(TechnicalStrategyReports_AutoHide.AutoHideToolBar_WatchList.MenuItems[0].Tag);

				// From here this screen receives watchlist and numerical report callbacks; they
				// are undone only in MDI_Child_TechnicalStrategyReports_Disposed.
				WatchlistsService.Instance.RegisterSubscriber(this);
				NumericalReportTopicService.Instance.RegisterSubscriber(this);

				SetControlsDirection();
				SetControlsText();

				SetControlsProperties();

				// Clearing the flag last lets the first real LoadReport come from SetProperties or
				// OnShown instead of from a half-built screen.
				updatingScreen = false;
				Toolbar = panelToolbar;
			}
		}

        /// <summary>
        /// Builds the toolbar and grid container, applies fixed grid settings and then the
        /// application-wide grid colours, and routes every grid event to the grid helper.
        /// BeginInit/EndInit and Suspend/ResumeLayout batch these changes into one update.
        /// </summary>
        private void InitDesigner()
        {
            panelToolbar = new FenvoVo.AutoHideToolbar.CustomAutoHideToolbar();
            CustomIGrid1ContainerControl_ = new TickerChartLive.Views.Controls.CustomGridContainer.CustomGridContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).BeginInit();
            this.SuspendLayout();
            this.panelToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelToolbar.Location = new System.Drawing.Point(0, 0);
            this.panelToolbar.Name = "panelToolbar";
            this.panelToolbar.Padding = new System.Windows.Forms.Padding(5);
            this.panelToolbar.Size = new System.Drawing.Size(611, 30);
            this.panelToolbar.TabIndex = 22;
            this.panelToolbar.TabStop = true;
            this.CustomIGrid1ContainerControl_.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomIGrid1.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.None;
            this.CustomIGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomIGrid1.Header.Height = 25;
            this.CustomIGrid1.RowHeader.Width = 20;
            this.CustomIGrid1.HorizontalGridlinesColor = System.Drawing.SystemColors.ControlDark;
            this.CustomIGrid1.HotTracking = false;
            this.CustomIGrid1.LayoutObject.Flags = EvteRio.Windows.iGridLib.iGLayoutFlags.Columns | EvteRio.Windows.iGridLib.iGLayoutFlags.Rows;
            this.CustomIGrid1.Location = new System.Drawing.Point(0, 30);
            this.CustomIGrid1.Name = "CustomIGrid1";
            this.CustomIGrid1.PageCapacity = 300;
            this.CustomIGrid1.SelCellsForeColor = System.Drawing.Color.Empty;
            this.CustomIGrid1.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
            this.CustomIGrid1.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
            this.CustomIGrid1.ShowHorizontalGridlines = true;
            this.CustomIGrid1.ShowVerticalGridlines = true;
            this.CustomIGrid1.SingleClickEdit = true;
            this.CustomIGrid1.Size = new System.Drawing.Size(866, 426);
            this.CustomIGrid1.TabIndex = 23;
            this.CustomIGrid1.VerticalGridlinesColor = System.Drawing.SystemColors.ControlDark;

            // These application-wide grid colour settings override the hard-coded gridline values
            // set just above.
            CustomIGrid1.ShowVerticalGridlines = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            CustomIGrid1.VerticalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            CustomIGrid1.ShowHorizontalGridlines = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            CustomIGrid1.HorizontalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            CustomIGrid1.UseSelectionCustomSettings = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            CustomIGrid1.Grid_Selection_BackColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            CustomIGrid1.Grid_Selection_ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            CustomIGrid1.Grid_Selection_BorderColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;


            this.CustomIGrid1.ColDividerDoubleClick += new EvteRio.Windows.iGridLib.iGColDividerDoubleClickEventHandler(this.TechnicalStrategyReports_Grid.CustomIGrid1_ColDividerDoubleClick);
            this.CustomIGrid1.ColWidthChanging += new EvteRio.Windows.iGridLib.iGColWidthEventHandler(this.TechnicalStrategyReports_Grid.CustomIGrid1_ColWidthChanging);
            this.CustomIGrid1.CellDynamicFormatting += new EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventHandler(this.TechnicalStrategyReports_Grid.CustomIGrid1_CellDynamicFormatting);
            this.CustomIGrid1.CellDynamicContents += new EvteRio.Windows.iGridLib.iGCellDynamicContentsEventHandler(this.TechnicalStrategyReports_Grid.CustomIGrid1_CellDynamicContents);
            this.CustomIGrid1.CellDrawnImage += new EvteRio.Windows.iGridLib.iGCellDrawnImageEventHandler(this.TechnicalStrategyReports_Grid.IGrid1_CellDrawnImage);
            this.CustomIGrid1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TechnicalStrategyReports_Grid.CustomIGrid1_MouseDown);
            this.CustomIGrid1.CustomSort += new EvteRio.Windows.iGridLib.iGCustomSortEventHandler(this.TechnicalStrategyReports_Grid.CustomIGrid1_CustomSort);
            this.CustomIGrid1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TechnicalStrategyReports_Grid.CustomIGrid1_KeyUp);
            this.CustomIGrid1.ColHdrClick += new EvteRio.Windows.iGridLib.iGColHdrClickEventHandler(this.TechnicalStrategyReports_Grid.CustomIGrid1_ColHdrClick);
            this.CustomIGrid1.BeforeContentsSorted += new System.EventHandler(this.TechnicalStrategyReports_Grid.CustomIGrid1_BeforeContentsSorted);
            this.CustomIGrid1.AfterContentsSorted += new System.EventHandler(this.TechnicalStrategyReports_Grid.CustomIGrid1_AfterContentsSorted);
            this.CustomIGrid1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TechnicalStrategyReports_Grid.CustomIGrid1_MouseDoubleClick);
            this.CustomIGrid1.RowDividerDoubleClick += new EvteRio.Windows.iGridLib.iGRowDividerDoubleClickEventHandler(this.TechnicalStrategyReports_Grid.CustomIGrid1_RowDividerDoubleClick);

            this.CustomIGrid1.CustomDrawCellForeground += new EvteRio.Windows.iGridLib.iGCustomDrawCellEventHandler(TechnicalStrategyReports_Grid.NormalGridOnCustomDrawCellForeground);
            this.CustomIGrid1.CellMouseDown += new EvteRio.Windows.iGridLib.iGCellMouseDownEventHandler(TechnicalStrategyReports_Grid.NormalGridOnCellMouseDown);
            this.CustomIGrid1.CellMouseEnter += new EvteRio.Windows.iGridLib.iGCellMouseEnterLeaveEventHandler(TechnicalStrategyReports_Grid.NormalGridOnCellMouseEnter);
            this.CustomIGrid1.CellMouseMove += new EvteRio.Windows.iGridLib.iGCellMouseMoveEventHandler(TechnicalStrategyReports_Grid.CustomIGrid1_CellMouseMove);
            this.CustomIGrid1.CellMouseLeave += new EvteRio.Windows.iGridLib.iGCellMouseEnterLeaveEventHandler(TechnicalStrategyReports_Grid.NormalGridOnCellMouseLeave);
            this.CustomIGrid1.CustomDrawCellBackground += new EvteRio.Windows.iGridLib.iGCustomDrawCellEventHandler(TechnicalStrategyReports_Grid.CustomDrawCellBackground);
            // WinForms docks controls from the last added to the first, so the toolbar, added
            // after the container, takes the top strip and the Fill container gets the rest.
            this.Controls.Add(CustomIGrid1ContainerControl_);
            this.Controls.Add(this.panelToolbar);
            ((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).EndInit();
            this.ResumeLayout(false);
        }


		/// <summary>
		/// Right-to-left layout is turned on only for the Arabic interface; otherwise the inherited
		/// setting stays.
		/// </summary>
		private void SetControlsDirection()
		{
			if (GlobalFlags.IsArabic == false)
				return;

			RightToLeft = RightToLeft.Yes;
		}

		private void SetControlsText()
		{

			this.Text = TcTextTranslation.ArabizingFormText("Numerical_Analysis", 0);
		}

		/// <summary>
		/// Acts only when no watchlist ID is set and the menu has entries; it then shows the first
		/// entry's text on the toolbar but leaves the stored ID empty.
		/// </summary>
		public void SetControlsProperties()
		{
			if (!String.IsNullOrEmpty(TechnicalStrategyReportsProperties.WatchlistID))
				return;

			if (TechnicalStrategyReports_AutoHide.AutoHideToolBar_WatchList.MenuItems.Count <= 0)
				return;

			TechnicalStrategyReports_AutoHide.AutoHideToolBar_WatchList.ItemText = ((FenvoVo.Menu.Toolbar.FlatToolbarSubItem)TechnicalStrategyReports_AutoHide.AutoHideToolBar_WatchList.MenuItems[0]).ItemText;
		}
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			LoadReport(true);
			// InitGrid rebuilt the columns, so the saved column and row layout is applied again.
			if (TechnicalStrategyReportsProperties.IGridLayout != null)
				m_layout.Layout = TechnicalStrategyReportsProperties.IGridLayout;
		}
		public void MDI_Child_TechnicalStrategyReports_Disposed(object sender, System.EventArgs e)
		{
			WatchlistsService.Instance.RemoverSubscriber(this);
			NumericalReportTopicService.Instance.UnRegisterSubscriber(this);
		}


		/// <summary>
		/// Collects the grid's row keys that resolve to company info; keys with none are skipped,
		/// and the HashSet drops duplicates, so two rows with the same symbol yield one entry.
		/// </summary>
		public HashSet<string> NumericalReportSymbols()
		{
			HashSet<string> result = new HashSet<string>();
			for (int index = 0; index < CustomIGrid1.Rows.Count; index++)
			{
				var row = CustomIGrid1.Rows[index];
				string symbol = row.Key;
				if (MarketsInfoService.Instance.GetCompanyInfo(symbol) == null)
					continue;

				result.Add(symbol);
			}
			return result;
		}
		/// <summary>
		/// Returns the interval stored in the settings, which changes only when the
		/// TechnicalReportInterval property is set.
		/// </summary>
		public string NumericalReportInterval()
		{
			return TechnicalStrategyReportsProperties.TechnicalReportInterval;
		}


		/// <summary>
		/// Updates are dropped when the window is disposed or its handle is not yet created,
		/// because the real-time helper works on grid controls that need a live handle.
		/// </summary>
		public void PushNumericalReportUpdates(NumericalReportMessage message)
		{
			if (this.IsDisposed || !IsHandleCreated)
			{
				return;
			}
			TechnicalStrategyReports_RealTime.PushRealTimeData(message);
		}

		/// <summary>
		/// Only signals the topic service; callers call it after SetWatchList, which does not
		/// signal on its own.
		/// </summary>
		public void WatchlistChanged()
		{
            NumericalReportTopicService.Instance.SubscribedTopicsUpdated(this);
		}

		/// <summary>
		/// Refreshes all toolbar captions from the current settings. needInitGrid true rebuilds the
		/// grid through InitGrid, while false keeps the columns and only clears sorting. It then
		/// refills rows from the stored watchlist, updates the title and notifies the topic
		/// service. Nothing happens while updatingScreen is set.
		/// </summary>
		public void LoadReport(bool needInitGrid)
		{
			if (updatingScreen)
				return;
			TechnicalStrategyReports_AutoHide.RefreshAutoHide_TechnicalStrategyReportTypeText();
			TechnicalStrategyReports_AutoHide.RefreshAutoHide_TechnicalStrategy_MA_ReportTypeText();
			TechnicalStrategyReports_AutoHide.RefreshAutoHide_TechnicalReportIntervalText();
			TechnicalStrategyReports_AutoHide.RefreshAutoHide_TechnicalReport_MATypeText();
			TechnicalStrategyReports_AutoHide.AutoHideToolBar_WatchList.UpdateWatchlistText(TechnicalStrategyReportsProperties.WatchlistID);
			if (needInitGrid)
				TechnicalStrategyReports_Grid.InitGrid();
			else
				ClearSorting();
			SetWatchList(TechnicalStrategyReportsProperties.WatchlistID);
			UpdateWindowTitle();
			WatchlistChanged();
		}


		private void ClearSorting()
		{
			CustomIGrid1.SortObject.Clear();
		}

		/// <summary>
		/// Always empties the grid, its buttons and the toolbar caption, and stores the ID before
		/// any check, so an empty ID leaves an empty grid with a blank caption. A watchlist with no
		/// symbols also leaves the grid empty, with no placeholder row.
		/// </summary>
		public void SetWatchList(string watchlistID)
		{
			TechnicalStrategyReports_Grid.ClearAllCompanies();

			TechnicalStrategyReports_Grid.GridButtons.Clear();
			TechnicalStrategyReports_AutoHide.AutoHideToolBar_WatchList.ItemText = "";
			TechnicalStrategyReportsProperties.WatchlistID = watchlistID;
			if (String.IsNullOrEmpty(watchlistID))
				return;

			List<string> symbols = TickerChartLive.Services.Watchlist.WatchlistsCompaniesExtensions.ToSymbols(WatchlistsService.Instance.GetWatchlist(watchlistID));
			TechnicalStrategyReports_AutoHide.AutoHideToolBar_WatchList.UpdateWatchlistText(watchlistID);
			if (symbols.Count < 1)
				return;

			// Example: a watchlist with three symbols gives three company rows followed by one row
			// keyed "NewRow", four rows in all.
			foreach (string current in symbols)
				TechnicalStrategyReports_Grid.AddCompany(current);

			iGRow row = CustomIGrid1.Rows.Add();

			row.Key = "NewRow";

			// Only the background of the placeholder is custom drawn, which the
			// CustomDrawCellBackground handler wired in InitDesigner handles.
			row.CustomDrawFlags = EvteRio.Windows.iGridLib.iGCustomDrawFlags.Background;
			// The grid's first column (InitGrid) takes the placeholder's text; the other version's
			// grid named it "#", which this grid has not.
			row.Cells[TickerChartLive_Properties.clsCommon.ConstsColumnKeys.Last_LST].Value = TcTextTranslation.ArabizingFormText("Add_New_Company",24);

			// Tells the sorter the placeholder cell has a value, then marks the row unsortable so
			// sorting leaves it out.
			TechnicalStrategyReports_Grid.GridSorter.CellValueChanged(row.Cells[TickerChartLive_Properties.clsCommon.ConstsColumnKeys.Last_LST],null);
			row.Sortable = false;
		}

		/// <summary>
		/// Page style is set on every call, before printing the grid as it is shown.
		/// </summary>
		public override void PrintWindow()
		{
			iGPrintManager1.PrintingStyle = iGPrintingStyle.PageStyle;
			iGPrintManager1.Print(this.CustomIGrid1);
		}

		public override void PrintPreviewWindow()
		{
			iGPrintManager1.PrintingStyle = iGPrintingStyle.PageStyle;
			iGPrintManager1.PrintPreview(this.CustomIGrid1);
		}

		public void PrintScreen()
		{
			PrintWindow();
		}

		public void PrintPreviewScreen()
		{
			PrintPreviewWindow();
		}

		public void UpdateAutoLinkScreen(string symbol)
		{
		}

		/// <summary>
		/// Falls back to the default watchlist when the stored one is no longer in the toolbar
		/// menu, resets the grid container, then refills rows and notifies the topic service.
		/// </summary>
		public void Reset()
		{
			if (!TechnicalStrategyReports_AutoHide.AutoHideToolBar_WatchList.IsSelectedWatchlistAlreadyExist(TechnicalStrategyReportsProperties.WatchlistID))
				TechnicalStrategyReportsProperties.WatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();

			CustomIGrid1ContainerControl_.Reset();
			SetWatchList(this.TechnicalStrategyReportsProperties.WatchlistID);

			WatchlistChanged();
		}

		/// <summary>
		/// Only re-notifies the topic service; it leaves the rows as they are.
		/// </summary>
		public void ResetScreen()
		{
			WatchlistChanged();
		}

		public void OnMarketOpenReset(string marketAbrv)
		{
		}

		public void NotesUpdated(string symbol)
		{
		}

		/// <summary>
		/// Returns the key of the first selected row, or null when the grid has no rows or no
		/// selection; if the placeholder row is selected, its "NewRow" key is returned.
		/// </summary>
		public string GetActiveSymbol()
		{
			if (CustomIGrid1.Rows.Count < 1 )
				return null;
			if (CustomIGrid1.SelectedRows.Count < 1)
				return null;

			return CustomIGrid1.SelectedRows[0].Key;
		}
		/// <summary>
		/// Reacts only when the added watchlist is the one this screen shows; others are ignored.
		/// </summary>
		public void WatchlistAdded(string watchlistID)
		{
			if (TechnicalStrategyReportsProperties.WatchlistID == watchlistID)
			{
				SetWatchList(TechnicalStrategyReportsProperties.WatchlistID);
				WatchlistChanged();
			}
		}

		/// <summary>
		/// Acts only for the watchlist shown here. It switches to the default watchlist only when
		/// the menu still has entries; otherwise the deleted ID and its current rows stay.
		/// </summary>
		public void WatchlistDeleted(string watchlistID)
		{
			if (TechnicalStrategyReportsProperties.WatchlistID != watchlistID)
				return;

			if (TechnicalStrategyReports_AutoHide.AutoHideToolBar_WatchList.MenuItems.Count > 0)
			{
				SetWatchList(WatchlistsService.Instance.GetDefaultWatchlistID());
				WatchlistChanged();
			}

		}

		public void WatchlistUpdated(string watchlistID)
		{
			if (TechnicalStrategyReportsProperties.WatchlistID == watchlistID)
			{
				SetWatchList(TechnicalStrategyReportsProperties.WatchlistID);
				WatchlistChanged();
			}
		}
		/// <summary>
		/// Differs from SetWatchList only in also notifying the topic service afterwards.
		/// </summary>
		public void SetWatchlist(string watchlistID)
		{
			SetWatchList(watchlistID);
			WatchlistChanged();
		}
		public override bool ShowCloneScreenOption()
		{
			return true;
		}

		/// <summary>
		/// A failed authorization shows the reason to the user, while a failed open-screen limit
		/// check returns without a message. The copy takes the current settings through Properties,
		/// so it opens with this screen's watchlist, report choices and layout. It gets no
		/// auto-link colour and opens floating.
		/// </summary>
		public override void CloneScreen()
		{
			UnAuthorizedFeatureReason unAuthorizedReason;
			if (AuthorizationService.Instance.IsAuthorized(FeatureType.NumericalAnalyzerReports, out unAuthorizedReason) == false)
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.NumericalAnalyzerReports, this, unAuthorizedReason);
				return;
			}

			if (DockableScreensService.Instance.IsAllowToOpenScreen(Type) == false)
				return;

			// GetProperties first writes the live layout and title into the settings, so the clone
			// starts from what is on screen.
			clsTechnicalStrategyReportsProperties properties = (clsTechnicalStrategyReportsProperties)(clsPropertiesReadWrite.CloneProperties(Properties));
			TechnicalStrategyReportsScreen screen = new TechnicalStrategyReportsScreen();
			screen.Properties  = properties;
			screen.AutoLink = AutoLinkColor.None;

			TCDockContent.OpenDockableWindow(screen, DockState.Float);
		}

		/// <summary>
		/// Frees only the components container; the service registrations are removed by the
		/// Disposed handler attached in InitializeComponent.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the form's base size and caption and attaches the Disposed handler that unregisters
		/// this screen from both services.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.components = new System.ComponentModel.Container();
			this.Text = "TechnicalStrategyReportsScreen";
			this.Name = "TechnicalStrategyReportsScreen";
			this.ClientSize = new System.Drawing.Size(973, 515);
			this.Disposed += new System.EventHandler(this.MDI_Child_TechnicalStrategyReports_Disposed);
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}
	}
}
