using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Media;
using System.Windows.Forms;
using Common;
using Common.AsyncWorker;
using Common.Market;
using Microsoft.VisualBasic;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;

using FenvoVo;
using FenvoVo.AutoHideToolbar;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.ContextMenu;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Notes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.MarketWatch;
using TickerChartLive.Views.Controls;
using TickerChartLive.Views.Controls.Watchlist;
using TickerChartLive.Views.Dialogs.Alerts;
using TickerChartLive.Views.Dialogs.MarketWatch;
using TickerChartLive.Views.Screens.Alerts;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartDocking.Docking;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.Forms.MessageBox;
using FenvoVo.Menu;
using TickerChartLive.Services.SmartOrder;
using Common.ServerLogger;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Filter;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.PopupMessage;
using TickerChartLive.Services.GenericColumn;
using TickerChartLive_Properties;


namespace TickerChartLive.Views.Screens.MarketWatch
{
	/// <summary>
	/// Services call back into the screen through the implemented interfaces: watchlist changes,
	/// alerts, smart orders, announcements, quote pushes and generic column operations. Most
	/// handlers first check that the relevant grid column or row key exists and return quietly
	/// otherwise.
	/// </summary>
	public class MarketWatchScreen : TCDockContent, IWatchlistSubscriber, IScreen, IAlertsListeners, ISmartOrdersListeners, IAnnouncementsSubsrciber, IQuotesSubscriber, IGenericColumnListener
	{

		#region Members
		
		
		/// <summary>
		/// Bit flags joined with OR, so the value stands for all four column categories at once; it
		/// is static and shared by every market-watch screen.
		/// </summary>
		public static readonly AvailableColumnCategory AllowedAvailableColumnsCategories = AvailableColumnCategory.AutoBase | AvailableColumnCategory.Symbol | AvailableColumnCategory.Market | AvailableColumnCategory.Technical;
		
		#endregion Members
		
		
		#region GridInstances

		/// <summary>
		/// Created in the constructor right after InitDesigner, because the helper is handed a
		/// screen whose grid container already exists.
		/// </summary>
		private MarketWatchScreenGrid _GridFunctions;
		public MarketWatchScreenGrid MarketWatch_Grid
		{
			get { return _GridFunctions; }
		}
		
		#endregion GridInstances


		#region WatchlistInstances

		/// <summary>
		/// Created before InitFlatToolbar runs, because the toolbar wires its WatchlistSelected
		/// event to this helper's HandleWatchlistSelected.
		/// </summary>
		private MarketWatchScreenWatchlist _MarketWatchScreenWatchlist;
		
		public MarketWatchScreenWatchlist MarketWatch_Watchlist
		{
			get { return _MarketWatchScreenWatchlist; }
		}
		
		#endregion WatchlistInstances

		#region Filters
		
		/// <summary>
		/// Created before the constructor calls FillFilters and SetFilter on it, and before
		/// SetProperties can call SetFilter.
		/// </summary>
		private MarketWatchScreenFilter _MarketWatchScreenFilter;
		public MarketWatchScreenFilter MarketWatch_Filter
		{
			get { return _MarketWatchScreenFilter; }
		}
		
		#endregion


		#region ContextMenus

		private MarketWatchScreenContextMenu _MarketWatchScreenContextMenu;
		
		public MarketWatchScreenContextMenu MarketWatch_CM_Symbol_Column
		{
			get { return _MarketWatchScreenContextMenu; }
		}
		
		#endregion ContextMenus
		
		
		#region RealTime
		
		/// <summary>
		/// PushQuoteUpdates hands every incoming QuoteMessage to this helper, so it must exist
		/// before QuotesTopicService is registered at the end of the constructor.
		/// </summary>
		private MarketWatchScreenRealTime _MarketWatchScreenRealTime;
	
		public MarketWatchScreenRealTime MarketWatch_RealTime
		{
			get { return _MarketWatchScreenRealTime; }
		}
		
		#endregion RealTime
		
		
		#region Sorting

		/// <summary>
		/// LoadDefault writes its Interval and EnableScrolling, so it has to be created before
		/// LoadDefaultProperties first runs.
		/// </summary>
		public MarketWatchScreenAutoScrolling AutScrollGrid;
		
		/// <summary>
		/// Every cell value change in this screen is reported through this field together with the
		/// old value. It always points at one of the two prebuilt sorters below, chosen by the
		/// RealTimeSort property.
		/// </summary>
		public RealtimeSorter GridSorter;
		/// <summary>
		/// Both sorters are built once and kept, so switching RealTimeSort in LoadDefault only
		/// swaps the reference and creates nothing new.
		/// </summary>
		private iGridSorter safeIGridSorter;
		private NoRealTimeSort safeNoRealTimeSort;
		
		#endregion Sorting
		
		
		/// <summary>
		/// The order of steps matters: InitDesigner creates the grid container that CustomIGrid1
		/// reads, the helpers need that grid, the toolbar needs the watchlist helper, and
		/// LoadDefault needs both the grid helper and AutScrollGrid.
		/// </summary>
		public MarketWatchScreen()
		{
			// Made before InitializeComponent and InitDesigner because LoadDefault writes its
			// ColumnsConditionalFormatting later in this constructor.
			ColumnsConditionalFormat = new cls_MarketWatch_ColumnsConditionalFormat();
			// Row information keyed by string; nothing in this screen fills it, so the helpers
			// that receive the screen are the ones that can use it.
			GridRowsInfo = new Dictionary<string, GridRowInfo>();
		    printManager = new EvteRio.Windows.iGridLib.Printing.iGPrintManager();
			// Sets the form's basic size and name and hooks the Disposed handler that unregisters
			// this screen from the services.
			InitializeComponent();

			// Creates the split container, the log form, the grid container and the toolbar;
			// before this call CustomIGrid1 has no container to read from and any use of it
			// throws.
			InitDesigner();
			
			_GridFunctions = new MarketWatchScreenGrid(this);
			_MarketWatchScreenFilter = new MarketWatchScreenFilter(this);
			_MarketWatchScreenWatchlist = new MarketWatchScreenWatchlist(this);


			_MarketWatchScreenContextMenu = new MarketWatchScreenContextMenu(this);
			_MarketWatchScreenRealTime = new MarketWatchScreenRealTime(this);
			
			// Registered early so the watchlist helper and the toolbar receive watchlist events;
			// MDI_Child_MarketWatch_Disposed removes the registration.
			WatchlistsService.Instance.RegisterSubscriber(this);
			GenericColumnHandler.Instance.RegisterListener(this);
			
			SetCtrlDirection();
			SetCtrlText();
			
			// Gives the general popup a fixed height of 30, the same as the toolbar strip.
			Ctrl_PopupMessageContainer1.Height = 30;
            InitFlatToolbar();
			
			_GridFunctions.FillIGridImageList();
			
			// Must come before LoadDefaultProperties, since LoadDefault sets
			// AutScrollGrid.Interval and EnableScrolling and would otherwise dereference a null
			// field.
			AutScrollGrid = new MarketWatchScreenAutoScrolling(this, CustomIGrid1);
			
			// Reads the saved default properties into MarketWatchProperties and applies them to
			// the grid through LoadDefault.
			LoadDefaultProperties();
			
			// Built after the defaults are applied; SetProperties writes the saved custom layout
			// into it and GetProperties reads it back.
			_GridLayoutInfo = new GridLayoutInfo(CustomIGrid1);


			safeIGridSorter = new iGridSorter(CustomIGrid1);
			safeNoRealTimeSort = new NoRealTimeSort(null);
			// LoadDefaultProperties ran before the two sorters existed, so the choice LoadDefault
			// made then used fields that were still null; this repeats the choice with real
			// instances.
			if (MarketWatchProperties.RealTimeSort)
			{
				GridSorter = safeIGridSorter;
			}
			else
			{
				GridSorter = safeNoRealTimeSort;
			}
			Toolbar = CustomAutoHideToolbar1;
			// FillFilters fills the toolbar's filter menu, and the first entry's Tag is the filter
			// ID selected at start. If the menu were left empty, indexing item 0 would throw.
			MarketWatch_Filter.FillFilters();
			MarketWatch_Filter.SetFilter(ConversionUtils.ToString(AutoHideToolBarFilters.MenuItems[0].Tag));
			
			// These four registrations, together with the two made earlier, are undone one for one
			// in MDI_Child_MarketWatch_Disposed.
			AlertsService.Instance.RegisterAlertsListenerScreen(this);
			SmartOrdersService.Instance.RegisterSmartOrdersListenerScreen(this);
			AnnouncementsService.Instance.RegisterSubscriber(this);
			QuotesTopicService.Instance.RegisterSubscriber(this);

		    // Authorization is read once here and cached; Reset reads both flags again, so they go
		    // stale only between resets.
		    IsMarketWatchInstantDetailedQuoteToolTipAuthorized = AuthorizationService.Instance.IsAuthorized(FeatureType.InstantDetailedQuoteTooltip);
		    IsAlertsAuthorized = AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts);
			
			Load += MDI_Child_MarketWatch_Load;
			FormClosing += MDI_Child_MarketWatch_FormClosing;
		}

		/// <summary>
		/// Cached result of the instant detailed quote tooltip authorization, refreshed by Reset.
		/// </summary>
		public bool IsMarketWatchInstantDetailedQuoteToolTipAuthorized { get; private set; }

		/// <summary>
		/// Cached alerts authorization; ItemBeforePopUpShow leaves the filter alert menu untouched
		/// when this is false.
		/// </summary>
		public bool IsAlertsAuthorized { get; private set; }

		/// <summary>
		/// Returns false in three cases: the market watch feature is not authorized, the filter log
		/// is set to show but its own feature is not authorized, or the number of open screens of
		/// this type exceeds the service's limit.
		/// </summary>
		protected override bool IsScreenSpecificFeaturesAreAuthorized
		{
			get
			{
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.MarketWatch))
					return false;

				if (MarketWatchProperties.ShowFilterLog && !AuthorizationService.Instance.IsAuthorized(FeatureType.MarketWatchLog))
					return false;

				if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
					return false;

				return true;
			}
		}

		/// <summary>
		/// Until Load has fired, GetProperties returns MarketWatchProperties as it stands instead
		/// of reading state from a grid that is not shown yet.
		/// </summary>
		private void MDI_Child_MarketWatch_Load(object sender, EventArgs e)
		{
			isWindowFullyLoaded = true;
		}

		public override ScreenType Type
		{
			get { return ScreenType.MarketWatch; }
		}
		
		public override Size DefaultSize
		{
			// The default size is 650 by 350 pixels, smaller than the 975 by 409 client size set
			// in InitializeComponent.
			get { return new Size(650, 350);}
		}
		
		/// <summary>
		/// Returns whatever watchlist ID the current properties hold; SetProperties and Reset are
		/// the places that check it against the available watchlists.
		/// </summary>
		public override string GetWatchlistID()
		{
			return MarketWatchProperties.WatchlistID;
		}


		/// <summary>
		/// Asks for confirmation only when all three hold: the window is docked rather than
		/// floating, Windows reports a user close, and the docking layer recorded a user close
		/// reason. Any other close proceeds without a question.
		/// </summary>
		private void MDI_Child_MarketWatch_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (IsFloat)
				return;
			if (e.CloseReason != CloseReason.UserClosing)
				return;
			if (ContentClosingReason != IDockContentClosingReason.UserClosingReason)
				return;
			if (
				MessageBoxService.ShowMessageBox(
					new YesNoQuestionMessageBoxParams(
						TcTextTranslation.ArabizingFormText("Do you want to close MarketWatch window?", 0),
						"",
						TcTextTranslation.ArabizingFormText("confirm Closing MarketWatch window", 122)), this) != DialogResult.Yes)
			{
				// When the user does not answer Yes, the recorded reason is cleared before the
				// close is cancelled, so it cannot be taken as a user close on a later attempt.
				ContentClosingReason = IDockContentClosingReason.NullReason;
				e.Cancel = true;
			}
		}


		// FilterLog Fields
		public SplitContainer splitContainer1;
		/// <summary>
		/// The log form embedded in the lower split pane; ToggleFilterLog shows and hides it
		/// together with its pane.
		/// </summary>
		public MarketWatchScreenLog logScreen;
		
		// PopUpWindow Fields
		private static List<Stream> _filterLogAudioFiles;
		/// <summary>
		/// General popup used by ShowPopWindow to show a short timed message over the grid.
		/// </summary>
		public Controls.PopupMessage.PopupMessageContainerControl Ctrl_PopupMessageContainer1;
		/// <summary>
		/// Overlay placed on the grid itself; it is shown while the log pane is hidden, and its
		/// click handler opens the log again through FilterLog_Click.
		/// </summary>
		public Controls.PopupMessage.PopupMessageFilterLogControl ctrl_PopupMessage_FilterLog;
		
		// ColumnsSummary Fields
		private CustomGridContainerControl ctrl_CustomGridContainer;
		/// <summary>
		/// The toolbar strip docked at the top of the grid pane; InitFlatToolbar fills it with its
		/// items.
		/// </summary>
		public CustomAutoHideToolbar CustomAutoHideToolbar1;
		public TickerChartLive.Services.MarketWatch.cls_MarketWatch_ColumnsConditionalFormat ColumnsConditionalFormat;
		/// <summary>
		/// The one live properties object of this screen. LoadDefault copies chosen fields into it,
		/// GetProperties fills it in place and returns it, and the handlers read it directly.
		/// </summary>
		public clsMarketWatchProperties MarketWatchProperties;
		public Dictionary<string,GridRowInfo> GridRowsInfo;
		/// <summary>
		/// Holds the grid's custom layout; SetProperties writes it and GetProperties reads its
		/// Layout back into the properties.
		/// </summary>
		private GridLayoutInfo _GridLayoutInfo;

		private System.ComponentModel.Container components;

		/// <summary>
		/// Disposes the component container when there is one and then defers to the base class;
		/// unregistering from the services is done by the Disposed handler instead.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Sets only form-level values; the grid, split container and toolbar are built in
		/// InitDesigner.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			
			this.SuspendLayout();
			//
			//Me
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.Disposed += MDI_Child_MarketWatch_Disposed;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(975, 409);
			this.Name = "MDI_Child_MarketWatch";
			this.ShowInTaskbar = false;
			this.Text = "MDI_Child_MarketWatch";
			this.ResumeLayout(false);
			
		}


		#region Instance Properties

		/// <summary>
		/// Reading gathers current state through GetProperties. Setting casts to
		/// clsMarketWatchProperties, so handing it any other clsProperties subclass throws
		/// InvalidCastException.
		/// </summary>
		public clsProperties Properties
		{
			get { return GetProperties(); }
			set { SetProperties((clsMarketWatchProperties) value); }
		}

		/// <summary>
		/// Set to true only by the Load handler, and never reset afterwards.
		/// </summary>
		private bool isWindowFullyLoaded;
		
		/// <summary>
		/// The persist string is the runtime type name and the window GUID joined by a comma, so
		/// each saved window can be matched to its own properties when the layout is restored.
		/// </summary>
		protected override string GetPersistString()
		{
			return GetType().ToString() + "," + WindowGUID;
		}
		
		/// <summary>
		/// Writes current window and grid state into MarketWatchProperties and returns that same
		/// object rather than a copy, so callers that change it change the live properties.
		/// </summary>
		private clsMarketWatchProperties GetProperties()
		{
			if (!isWindowFullyLoaded)
			{
				return MarketWatchProperties;
			}
			
			MarketWatchProperties.WindowGUID = WindowGUID;
			
			MarketWatchProperties.Title = CustomTitle;
			GetTabProperties(MarketWatchProperties);
			
			// Row height is taken from the first row only; with an empty grid the stored RowHeight
			// stays as it was.
			if (CustomIGrid1.Rows.Count > 0)
			{
				MarketWatchProperties.RowHeight = CustomIGrid1.Rows[0].Height;
			}
			
			MarketWatchProperties.AutoLink = AutoLink;
			
			MarketWatchProperties.VisibleColumns = MarketWatch_Grid.GetPropertiesVisibleColumns();
			
			MarketWatchProperties.CustomGridLayout = _GridLayoutInfo.Layout;
			
			MarketWatchProperties.ColumnsConditionalFormatting = ColumnsConditionalFormat.ColumnsConditionalFormatting;

			MarketWatchProperties.ColumnsSummaryProperties = ctrl_CustomGridContainer.ColumnsSummary.Properties;
			
			// -1 marks that no log height was saved, and ToggleFilterLog treats -1 as a request
			// for the default height. The real splitter distance is kept only while the log is
			// shown.
			MarketWatchProperties.FilterLogHeight = -1;
			if (MarketWatchProperties.ShowFilterLog)
			{
				MarketWatchProperties.FilterLogHeight = splitContainer1.SplitterDistance;
			}
			

			
			return MarketWatchProperties;
		}

		/// <summary>
		/// Replaces the live properties object with the one given, checks its watchlist ID against
		/// the service, applies the grid settings, restores the layout, and then sets filter,
		/// watchlist, formatting, log and summary from the new values.
		/// </summary>
		private void SetProperties(clsMarketWatchProperties lProperties)
		{
			MarketWatchProperties = lProperties;
			CustomTitle = MarketWatchProperties.Title;
			SetTabProperties(MarketWatchProperties);
			AutoLink = MarketWatchProperties.AutoLink;
			
			// The service may return a different ID than the stored one; the new value is written
			// back, so SetWatchList further down loads the ID the service returned.
			MarketWatchProperties.WatchlistID = WatchlistsService.Instance.ValidateWatchlistID(MarketWatchProperties.WatchlistID);

			LoadDefault(MarketWatchProperties);
			
			// When an IGridLayout string is present, the four match columns are removed first if
			// they exist, the layout text is applied to the grid, and the string is cleared. A
			// second SetProperties with these same properties then takes the else branch.
			if (!string.IsNullOrEmpty(MarketWatchProperties.IGridLayout))
			{
				if (CustomIGrid1.Cols.KeyExists("AmtMatch")) {
					CustomIGrid1.Cols.RemoveAt("AmtMatch");
				}
				if (CustomIGrid1.Cols.KeyExists("AmtMatch2")) {
					CustomIGrid1.Cols.RemoveAt("AmtMatch2");
				}
				if (CustomIGrid1.Cols.KeyExists("QtyMatch")) {
					CustomIGrid1.Cols.RemoveAt("QtyMatch");
				}
				if (CustomIGrid1.Cols.KeyExists("QtyMatch2")) {
					CustomIGrid1.Cols.RemoveAt("QtyMatch2");
				}
				CustomIGrid1.LayoutObject.Text = MarketWatchProperties.IGridLayout;
				MarketWatchProperties.IGridLayout = string.Empty;
				// Applying the layout text can change grid settings, so LoadDefault runs a second
				// time to apply row height, frozen columns and visible columns over it.
				LoadDefault(MarketWatchProperties);
					
				ServerLogger.Instance.LogAction(ServerLogMessageType.MarketWatchLayoutUpdated, "", "");
			}
			else
			{
				// Without an IGridLayout string, the saved custom layout goes through
				// _GridLayoutInfo.
				_GridLayoutInfo.Layout = MarketWatchProperties.CustomGridLayout;
			}
			
			ctrl_CustomGridContainer.ColumnsSummary.Properties = MarketWatchProperties.ColumnsSummaryProperties;
			MarketWatch_Filter.SetFilter(MarketWatchProperties.ConditionID);
			MarketWatch_Watchlist.SetWatchList(MarketWatchProperties.WatchlistID);
			ColumnsConditionalFormat.ColumnsConditionalFormatting = MarketWatchProperties.ColumnsConditionalFormatting;
			// Called with false too, so a screen whose properties hide the log always ends up with
			// the log pane collapsed.
			ToggleFilterLog(MarketWatchProperties.ShowFilterLog);
			
			// The summary is only turned on here, never off. The method name says no visibility
			// event is raised; if one were, CustomGridContainerColumnsSummaryVisibilityChanged
			// would flip ShowColumnsSummary back to false.
			if (MarketWatchProperties.ShowColumnsSummary)
			{
				ctrl_CustomGridContainer.SetColumnSummaryVisibleWithoutEvents();
			}
		}

		#endregion Instance Properties

		#region Instance Public Properties

		/// <summary>
		/// The grid belongs to the grid container, so this is null-backed until InitDesigner has
		/// created the container.
		/// </summary>
		public CustomGrid CustomIGrid1
		{
			get { return ctrl_CustomGridContainer.MainGrid; }
		}
		
		#endregion Instance Public Properties
		
		#region GridFilterLog
		
		/// <summary>
		/// Builds a horizontal split: the top panel holds the grid container and the toolbar, the
		/// bottom panel holds the log form. The split starts collapsed, with a fixed splitter one
		/// pixel wide and the bottom pane given no height.
		/// </summary>
		private void InitDesigner()
		{
			splitContainer1 = new SplitContainer();
			splitContainer1.Dock = DockStyle.Fill;
			splitContainer1.Orientation = Orientation.Horizontal;
			splitContainer1.Panel1MinSize = 0;
			splitContainer1.Panel2MinSize = 0;
			splitContainer1.SplitterWidth = 1;
			// Putting the splitter at the full height leaves nothing for the bottom panel, so the
			// log pane starts hidden.
			splitContainer1.SplitterDistance = splitContainer1.Height;
			// The bottom panel keeps its height when the window is resized, so the grid pane takes
			// all the change.
			splitContainer1.FixedPanel = FixedPanel.Panel2;
			splitContainer1.IsSplitterFixed = true;
			splitContainer1.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
			splitContainer1.Panel1.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
			splitContainer1.Panel2.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
			Controls.Add(splitContainer1);

			logScreen = new MarketWatchScreenLog(this);
			// A Form can only be placed inside another control once TopLevel is false; the border
			// is removed so it looks like a panel.
			logScreen.TopLevel = false;
			logScreen.FormBorderStyle = FormBorderStyle.None;
			logScreen.Dock = DockStyle.Fill;
			
			
			// Closing the log, its settings button, its sound request and its text messages all
			// come back to this screen's handlers.
			logScreen.LogScreenClosing += LogScreen_LogScreenClosing;
			logScreen.LogScreenSettings += LogScreen_LogScreenSettings;
			logScreen.LogScreenPlayAudioFile += LogScreen_LogScreenPlayAudioFile;
			logScreen.LogScreenTextMessage += LogScreen_LogScreenTextMessage;
			
			splitContainer1.Panel2.Controls.Add(logScreen);
			// The log starts hidden (its pane has no height); ToggleFilterLog shows it with its
			// pane. Under Mono a visible embedded form of no height maps itself without end.
			logScreen.Hide();

			
			// The summary cell settings click opens the properties dialog on the summary tab, and
			// the visibility event toggles ShowColumnsSummary.
			ctrl_CustomGridContainer = new CustomGridContainerControl();
			ctrl_CustomGridContainer.ColumnsSummary.SummaryCellSettingsOnClick += ColumnsSummaryCellSettings_Click;
			ctrl_CustomGridContainer.ColumnsSummaryVisibilityChanged += CustomGridContainerColumnsSummaryVisibilityChanged;
			CustomAutoHideToolbar1 = new CustomAutoHideToolbar();
			((System.ComponentModel.ISupportInitialize) CustomIGrid1).BeginInit();
			// Layout is suspended while the grid and toolbar are configured and is resumed at the
			// end of this method.
			base.SuspendLayout();
			ctrl_CustomGridContainer.Dock = DockStyle.Fill;
			//
			//CustomIGrid1
			//
			CustomIGrid1.BorderStyle = iGBorderStyle.Dark3d;
			// Turns on the grid's status bar cells and footer as part of its layout flags.
			CustomIGrid1.LayoutObject.Flags = iGLayoutFlags.StatusBarCells | iGLayoutFlags.Footer;
			CustomIGrid1.HotTracking = false;
			CustomIGrid1.RowHeader.Width = 19;
			CustomIGrid1.Name = "CustomIGrid1";
			// PageCapacity is set to 300.
			CustomIGrid1.PageCapacity = 300;
			// An empty selected-cell fore color makes selected cells keep their own text color,
			// with or without focus.
			CustomIGrid1.SelCellsForeColor = Color.Empty;
			CustomIGrid1.SelCellsForeColorNoFocus = Color.Empty;
			// Several rows can be selected; GetActiveSymbol takes the first selected row.
			CustomIGrid1.SelectionMode = iGSelectionMode.MultiExtended;
			CustomIGrid1.SingleClickEdit = true;
			CustomIGrid1.TabIndex = 6;
			// No tree column: the grid is used as a flat list.
			CustomIGrid1.TreeCol = null;
			CustomIGrid1.TreeLines.Color = SystemColors.WindowText;
			
			//
			//CustomAutoHideToolbar1
			//
			CustomAutoHideToolbar1.Dock = DockStyle.Top;
			CustomAutoHideToolbar1.Location = new System.Drawing.Point(0, 0);
			CustomAutoHideToolbar1.Name = "CustomAutoHideToolbar1";
			CustomAutoHideToolbar1.Padding = new Padding(5);
			CustomAutoHideToolbar1.Size = new System.Drawing.Size(975, 30);
			CustomAutoHideToolbar1.TabIndex = 8;
			CustomAutoHideToolbar1.TabStop = true;
			// WinForms lays out docked controls starting from the last one in the collection, so
			// the toolbar added second takes the top strip and the fill-docked grid container
			// takes what is left.
			splitContainer1.Panel1.Controls.Add(ctrl_CustomGridContainer);
			splitContainer1.Panel1.Controls.Add(CustomAutoHideToolbar1);
			((System.ComponentModel.ISupportInitialize) CustomIGrid1).EndInit();
			
			// The filter-log overlay starts hidden and is created with the grid, then added to the
			// grid's own controls so it is drawn on top of the grid.
			Ctrl_PopupMessageContainer1 = new Controls.PopupMessage.PopupMessageContainerControl();
			ctrl_PopupMessage_FilterLog = new Controls.PopupMessage.PopupMessageFilterLogControl(CustomIGrid1);
            ctrl_PopupMessage_FilterLog.Visible = false;
			ctrl_PopupMessage_FilterLog.LogScreenClick += FilterLog_Click;
			ctrl_PopupMessage_FilterLog.LogScreenSettings += LogScreen_LogScreenSettings;
			CustomIGrid1.Controls.Add(ctrl_PopupMessage_FilterLog);

			// Keeps an open log pane from being squeezed out when the window shrinks.
			Resize += MDI_Child_MarketWatch_Resize;
			
			
			base.ResumeLayout(false);
		}

		/// <summary>
		/// While the log is shown and the window has a height, a log pane thinner than the splitter
		/// width plus one is reset to the default. Example: height 400, distance 398 and splitter 4
		/// leave 2, which is below 5, so the distance becomes 300.
		/// </summary>
		private void MDI_Child_MarketWatch_Resize(object sender, EventArgs e)
		{
			if (splitContainer1.Height > 0)
			{
				if (MarketWatchProperties != null && MarketWatchProperties.ShowFilterLog)
				{
					if (splitContainer1.Height - splitContainer1.SplitterDistance < splitContainer1.SplitterWidth + 1)
					{
						splitContainer1.SplitterDistance = GetSplitterDistanceDefaultHeight();
					}
				}
			}
		}
		/// <summary>
		/// Shows or hides the log pane after checking the log feature. The splitter width is what
		/// tells the two states apart: ToggleFilterLog sets 4 when it shows the log and 1 when it
		/// hides it.
		/// </summary>
		public void FilterLog_Click(object sender, EventArgs e)
		{
			UnAuthorizedFeatureReason unAuthorizedFeatureReason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.MarketWatchLog, out unAuthorizedFeatureReason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.MarketWatchLog, this, unAuthorizedFeatureReason);
				return;
			}
			
			if (splitContainer1.SplitterWidth == 4)
			{
				ToggleFilterLog(false);
				// Hiding clears the saved height, so the next time the log opens it gets the
				// default height and not the last splitter position.
				MarketWatchProperties.FilterLogHeight = -1;
			}
			else
			{
				ToggleFilterLog(true);
			}
		}

		/// <summary>
		/// Only asks the container to flip the summary; the container's visibility event is what
		/// updates ShowColumnsSummary.
		/// </summary>
		public void ColumnsSummary_Click(object sender, EventArgs e)
		{
			ctrl_CustomGridContainer.ChangeColumnsSummaryVisibility();
		}

		/// <summary>
		/// Opens the properties dialog on the columns summary tab, passing the clicked summary row
		/// and column; no grid column is selected in the dialog.
		/// </summary>
		private void ColumnsSummaryCellSettings_Click(int curRow, string curCol)
		{
			OpenMarketWatchPropertiesScreen(MarketWatchPropertiesDialog.MarketWatchColumnsSummaryTabTitle, null, curRow, curCol);
		}

		/// <summary>
		/// Flips the flag instead of reading the control, so it stays right only if each event
		/// stands for exactly one change in visibility.
		/// </summary>
		private void CustomGridContainerColumnsSummaryVisibilityChanged()
		{
			MarketWatchProperties.ShowColumnsSummary = !MarketWatchProperties.ShowColumnsSummary;
		}
		
		/// <summary>
		/// A log message shows as a popup only when popups are enabled and the log pane is hidden;
		/// with the pane open the message only appears in the log.
		/// </summary>
		private void LogScreen_LogScreenTextMessage(object sender, FilterLogEventArgs e)
		{
			if (MarketWatchProperties.ShowFilterLogPopup && !MarketWatchProperties.ShowFilterLog)
			{
				ctrl_PopupMessage_FilterLog.Show(e.LogMessage);
			}
		}
		
		/// <summary>
		/// The sound list is static and built on first use, so every market-watch screen shares the
		/// same streams. Index 0 holds null and means no sound, and indexes 1 to 11 pick the sound
		/// resources in order; a larger index throws ArgumentOutOfRangeException.
		/// </summary>
		private void LogScreen_LogScreenPlayAudioFile(object sender, EventArgs e)
		{
			if (_filterLogAudioFiles == null)
			{
				_filterLogAudioFiles = new List<Stream>(new []
					{
						null,
						global::My.Resources.SoundResources.snd_1,
						global::My.Resources.SoundResources.snd_2,
						global::My.Resources.SoundResources.snd_3,
						global::My.Resources.SoundResources.snd_4,
						global::My.Resources.SoundResources.snd_5,
						global::My.Resources.SoundResources.snd_6,
						global::My.Resources.SoundResources.snd_7,
						global::My.Resources.SoundResources.snd_8,
						global::My.Resources.SoundResources.snd_9,
						global::My.Resources.SoundResources.snd_10,
						global::My.Resources.SoundResources.snd_11
					});
			}
			
			if (MarketWatchProperties.FilterLogAudioFileIndex > 0)
			{
				using (var player = new SoundPlayer(_filterLogAudioFiles[MarketWatchProperties.FilterLogAudioFileIndex]))
				{
					// The cached stream is reused for every play, so it is rewound to the start
					// each time or it would begin where the last play ended.
					player.Stream.Seek(0, SeekOrigin.Begin);
					player.Play();
				}
			}
			
		}
		
		/// <summary>
		/// Closing from inside the log goes through FilterLog_Click, so it passes the same
		/// authorization check and hides the pane, because the splitter width is 4 while the log is
		/// open.
		/// </summary>
		private void LogScreen_LogScreenClosing(object sender, EventArgs e)
		{
			FilterLog_Click(sender, e);
		}
		
		private void LogScreen_LogScreenSettings(object sender, EventArgs e)
		{
			// Both the log form's settings button and the overlay's settings button open the
			// dialog on the log tab.
			OpenMarketWatchPropertiesScreen(MarketWatchPropertiesDialog.MarketWatchLogTabTitle);
		}

		/// <summary>
		/// The live properties first receive the current visible columns and formatting, then the
		/// dialog works on a clone, so cancelling leaves the screen untouched. On OK, LoadDefault
		/// copies only the fields it lists from the dialog result into the live properties, and
		/// Reset reloads the watchlist.
		/// </summary>
		public void OpenMarketWatchPropertiesScreen(string currentTab = null, string currentColumn = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
		{
			MarketWatchProperties.VisibleColumns = MarketWatch_Grid.GetPropertiesVisibleColumns();
			MarketWatchProperties.ColumnsConditionalFormatting = ColumnsConditionalFormat.ColumnsConditionalFormatting;
			var frmMarketWatchProps = new MarketWatchPropertiesDialog((clsMarketWatchProperties) clsPropertiesReadWrite.CloneProperties(MarketWatchProperties));
			
			if (currentTab != null)
			{
				frmMarketWatchProps.CurrentTab = currentTab;
			}
			
			if (currentColumn != null)
			{
				frmMarketWatchProps.CurrentColumn = currentColumn;
			}

			// The summary row and column are passed on only for the summary tab; other tabs ignore
			// them.
			if (currentTab == MarketWatchPropertiesDialog.MarketWatchColumnsSummaryTabTitle)
			{
				frmMarketWatchProps.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
				frmMarketWatchProps.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
			}

			if (frmMarketWatchProps.ShowDialog(this) != DialogResult.OK) return;

            // This local hides the Properties property inside the method, so the calls below work
            // on the dialog's result and not on the screen's.
            clsMarketWatchProperties Properties = frmMarketWatchProps.Properties;

				LoadDefault(Properties);
				Reset();

				if (frmMarketWatchProps.ApplyProperties == ApplyPropertiesTo.DefaultScreenProperties)
				{
					// WriteDefaultProperties takes a ref of the base type, so the result is first
					// put into a clsProperties variable.
					clsProperties defaultProperties = Properties;
					clsPropertiesReadWrite.WriteDefaultProperties(ref defaultProperties);
				}
			
		}
		
		#endregion GridFilterLog
		
		/// <summary>
		/// Adds the toolbar items in this order: watchlist selector, separator, filters menu,
		/// filter alert menu, a hidden spacer item, and the add-company box. The filters and filter
		/// alert items start hidden; UpdateFilterAlertToolBarVisiblity is where the alert item is
		/// made visible.
		/// </summary>
		public void InitFlatToolbar()
		{
			if (GlobalFlags.IsArabic)
			{
				CustomAutoHideToolbar1.RightToLeft = RightToLeft.Yes;
			}

		    AutoHideToolBarWatchlist = new WatchlistsFlatAutoHideToolbarItemControl(this);
			// Lets the selector also offer the global watchlist.
			AutoHideToolBarWatchlist.ShowGlobalWatchlist = true;
			AutoHideToolBarWatchlist.WatchlistSelected += MarketWatch_Watchlist.HandleWatchlistSelected;
			CustomAutoHideToolbar1.Controls.Add(AutoHideToolBarWatchlist);
			
			var autoHideToolBarWatchlistSeparator = new FlatAutoHideToolbarSeprator();
			CustomAutoHideToolbar1.Controls.Add(autoHideToolBarWatchlistSeparator);
			
			AutoHideToolBarFilters = new FlatAutoHideToolbarItem();
			AutoHideToolBarFilters.ItemText = TcTextTranslation.ArabizingFormText("Filters", 33);
			AutoHideToolBarFilters.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			AutoHideToolBarFilters.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
			AutoHideToolBarFilters.ItemImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Filter_Image;
			AutoHideToolBarFilters.Visible = false;

			if (GlobalFlags.IsArabic)
			{
				AutoHideToolBarFilters.RightToLeft = RightToLeft.Yes;
			}

			CustomAutoHideToolbar1.Controls.Add(AutoHideToolBarFilters);
			
			AutoHideToolBarFilterAlert = new FlatAutoHideToolbarItem();
			AutoHideToolBarFilterAlert.ItemText = TcTextTranslation.ArabizingFormText("Filter Alert", 120);
			AutoHideToolBarFilterAlert.TextColor = ObtaRia.Main.CurrentTheme.FilterAlertTextColor;
			AutoHideToolBarFilterAlert.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
			AutoHideToolBarFilterAlert.ItemImage = ObtaRia.Main.CurrentTheme.FilterAlert_16;
			AutoHideToolBarFilterAlert.Visible = false;
			// The alert submenu is rebuilt each time just before it opens, so its Add or Edit
			// texts and the alert IDs in its tags match the current filter.
			AutoHideToolBarFilterAlert.ItemBeforePopUpShow += ItemBeforePopUpShow;
			if (GlobalFlags.IsArabic)
			{
				AutoHideToolBarFilterAlert.RightToLeft = RightToLeft.Yes;
			}

			CustomAutoHideToolbar1.Controls.Add(AutoHideToolBarFilterAlert);
			
			// Both items are kept in fields because ItemBeforePopUpShow renames them and stores
			// the ID of an existing alert in their Tag; the enter item passes true to
			// AddFilterAlert and the exit item passes false.
			menuItemFilterAlertAdd = AddMenuSubItem(AutoHideToolBarFilterAlert, TcTextTranslation.ArabizingFormText("Add Alert on enter", 114), null, null, AddEditEnterFilterAlert_Click);
			menuItemFilterAlertRemove = AddMenuSubItem(AutoHideToolBarFilterAlert, TcTextTranslation.ArabizingFormText("Add Alert on exit", 117), null, null, AddEditExitFilterAlert_Click);
			AddMenuSubItem(AutoHideToolBarFilterAlert, TcTextTranslation.ArabizingFormText("Show Filter Alert Log", 115), ObtaRia.Main.CurrentTheme.AlertWatch_16, null, AutoHideToolBarFilterAlert_AlertsLog);

			AutoHideToolBarFilterAlert.AddSeparator();
			AddMenuSubItem(AutoHideToolBarFilterAlert, TcTextTranslation.ArabizingFormText("Alerts Center", 116), null, null, AutoHideToolBarFilterAlert_AlertsCenter);

			// A toolbar item with no text, added hidden, placed between the alert menu and the
			// add-company box.
			AutoHideToolBarFiltersSeperator = new FlatAutoHideToolbarItem();
			AutoHideToolBarFiltersSeperator.Visible = false;
			CustomAutoHideToolbar1.Controls.Add(AutoHideToolBarFiltersSeperator);

			// The box is built with the FilteredByWatchlist exclusion option and calls
			// AutoCompleteTextBox_ItemSelected when a company is picked.
			AutoCompleteTextBox = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.FilteredByWatchlist);
			if (GlobalFlags.IsArabic)
			{
				AutoCompleteTextBox.RightToLeft = RightToLeft.Yes;
			}

			AutoCompleteTextBox.Width = 290;
			AutoCompleteTextBox.DefaultText = TcTextTranslation.ArabizingFormText("Add to watchlist", 129);
			AutoCompleteTextBox.ItemSelected += AutoCompleteTextBox_ItemSelected;
			CustomAutoHideToolbar1.Controls.Add(AutoCompleteTextBox);
			
		}

        /// <summary>
        /// A company not yet in the grid is added only if the watchlist helper allows it, the
        /// optional confirmation is answered Yes, and the service accepts the append. Whether it
        /// was added now or was already there, the row is then scrolled into view and selected.
        /// </summary>
        private void AutoCompleteTextBox_ItemSelected(CompanyRowInfo companyInfo)
        {
			string symbol = companyInfo.Symbol;

			if (!CustomIGrid1.Rows.KeyExists(symbol))
			{
				if (!MarketWatch_Watchlist.IsAbleAddingCompanyToCurrentWatchlist(symbol))
					return;

				if (TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.ShowAddCompanyToCurrentWatchListConfirmationMsg)
				{
					YesNoQuestionMessageBoxParams confirmMsgParams =
						new YesNoQuestionMessageBoxParams(
							TcTextTranslation.ArabizingFormText("Add Company", 0),
							"",
							TcTextTranslation.ArabizingFormText("Do you want to add this company to current watchlist", 85),
							true);
					var lResult =
						MessageBoxService.ShowMessageBox(confirmMsgParams, this);
					// The setting becomes the negation of the dialog's
					// ShowDoNotShowMessageAgainOption once the box closes, so when that option is
					// true no confirmation is asked on later adds.
					TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.ShowAddCompanyToCurrentWatchListConfirmationMsg = !confirmMsgParams.ShowDoNotShowMessageAgainOption;
					if (lResult != DialogResult.Yes)
						return;
				}
				
				if (!WatchlistsService.Instance.AppendWatchlistCompanies(this, MarketWatchProperties.WatchlistID, new List<string>() { symbol }))
					return;
				// The grid row is added only after the service accepted the append, so the grid
				// does not show a company the stored watchlist lacks.
				MarketWatch_Watchlist.AddCompany(symbol);
				// The new row must be added to the quote subscription; QuoteSymbols reads the grid
				// rows when the queued update runs.
				CallSubscriptionTopicUpdatedWithDelay();
			}

			if (CustomIGrid1.Rows.KeyExists(symbol))
			{
				// ShowPopWindow shows nothing when no filter is selected or the watchlist has
				// sections, so this message only appears in those other cases.
				ShowPopWindow(TcTextTranslation.ArabizingFormText("Added to watchlist", 127), 3);
				CustomIGrid1.PerformAction(iGActions.EnsureColumnVisible);
				CustomIGrid1.Rows[symbol].Selected = true;
				CustomIGrid1.Rows[symbol].EnsureVisible();
			}
		}

		
		#region GridFilterLog

		/// <summary>
		/// Showing unfixes the splitter, widens it to 4 and restores the pane height: -1 gives the
		/// default, a saved height below the container height is used as it is, and 0 or a height
		/// too large leaves the splitter where it is. Hiding collapses the pane and makes the grid
		/// overlay visible.
		/// </summary>
		public void ToggleFilterLog(bool needToShow)
		{
			if (needToShow)
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ShowFilterLog, "", "");

				splitContainer1.IsSplitterFixed = false;
				// Width 4 is also what FilterLog_Click checks to know the log is open.
				splitContainer1.SplitterWidth = 4;
				splitContainer1.BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor;

				if (MarketWatchProperties.FilterLogHeight == -1)
				{
					splitContainer1.SplitterDistance = GetSplitterDistanceDefaultHeight();
				}
				else
				if (MarketWatchProperties.FilterLogHeight > 0)
				{
					if (MarketWatchProperties.FilterLogHeight < splitContainer1.Height)
					{
						splitContainer1.SplitterDistance = MarketWatchProperties.FilterLogHeight;
					}
				}


				// Hiding PopUp Window
				{
					// While the log pane is open, the overlay on the grid is hidden.
					ctrl_PopupMessage_FilterLog.Visible = false;
				}
					
				MarketWatchProperties.ShowFilterLog = true;
			}
			else
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.CloseFilterLog, "", "");

				ctrl_PopupMessage_FilterLog.Visible = true;
				
				MarketWatchProperties.ShowFilterLog = false;
				splitContainer1.IsSplitterFixed = true;
				splitContainer1.SplitterWidth = 1;
				splitContainer1.Panel1MinSize = 0;
				splitContainer1.Panel2MinSize = 0;
				splitContainer1.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
				// Example: height 400 puts the splitter at 399, and with a width of 1 the log pane
				// is left 0 pixels. With no height, Height-1 would be negative, which
				// SplitterDistance does not accept.
				if (splitContainer1.Height > 0)
				{
					splitContainer1.SplitterDistance = splitContainer1.Height-1;
				}
			}
			// The log form is visible only while its pane is open, and it is hidden together with
			// its pane.
			logScreen.Visible = needToShow;
		}
		
		/// <summary>
		/// Gives three quarters of the height to the grid, using integer division, but at least 100
		/// pixels to the log. Height 400 gives 300; height 200 gives 150, which is capped to 100;
		/// height 80 gives 60, capped to -20, which is below 1, so the full 80 is returned and the
		/// log is left no space.
		/// </summary>
		private int GetSplitterDistanceDefaultHeight()
		{
			int destH = (splitContainer1.Height / 4) * 3;

			if (destH > (splitContainer1.Height - 100))
			{
				destH = (splitContainer1.Height - 100);
			}

			if (destH < 1)
			{
				destH = splitContainer1.Height;
			}

			return destH;
		}
		
		#endregion Filter Log
		
		#region Context Menus

		
		#endregion Context Menus
		
        #region iGrid

		/// <summary>
		/// Makes a themed submenu item that takes its direction from the parent and runs the given
		/// handler on click. It is added to the parent's menu only when a parent is given, and is
		/// returned in both cases.
		/// </summary>
		private FlatContextMenuSubItem AddMenuSubItem(FlatAutoHideToolbarItem parent, string text, Image img, object pTag, EventHandler eventH)
        {

			var lNewItem = new FlatContextMenuSubItem();
			if (parent != null)
				lNewItem.RightToLeft = parent.RightToLeft;
			lNewItem.ItemText = text;
			lNewItem.Tag = pTag;
			lNewItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			lNewItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
			lNewItem.ItemImage = img;
			lNewItem.Click += eventH;
			
			if (parent != null)
				parent.MenuItems.Add(lNewItem);
				
			return lNewItem;
		}

		private FlatContextMenuSubItem menuItemFilterAlertAdd;
		private FlatContextMenuSubItem menuItemFilterAlertRemove;
		/// <summary>
		/// The watchlist picker on the toolbar; its WatchlistSelected event goes to the watchlist
		/// helper.
		/// </summary>
		public WatchlistsFlatAutoHideToolbarItemControl AutoHideToolBarWatchlist;
		/// <summary>
		/// Its Tag holds the current filter ID, and other methods treat the string "-1" as no
		/// filter selected.
		/// </summary>
		public FlatAutoHideToolbarItem AutoHideToolBarFilters;
		/// <summary>
		/// Sets both alert items back to Add with no tag, then scans all alerts for filter alerts
		/// whose FilterId matches the current filter. An enter alert turns the first item into Edit
		/// and stores its ID, any other turns the second; when several match, the last one scanned
		/// decides.
		/// </summary>
		private void ItemBeforePopUpShow(object sender, EventArgs eventArgs)
		{
			if (!IsAlertsAuthorized)
				return;

			menuItemFilterAlertAdd.Tag = null;
			menuItemFilterAlertRemove.Tag = null;
			menuItemFilterAlertAdd.ItemText = TcTextTranslation.ArabizingFormText("Add Alert on enter", 114);
			menuItemFilterAlertRemove.ItemText = TcTextTranslation.ArabizingFormText("Add Alert on exit", 117);
			
			var filterId = Common.ConversionUtils.ToString(AutoHideToolBarFilters.Tag);
			var defImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Add;
			var editImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Small_Edit;
			menuItemFilterAlertAdd.ItemImage = defImage;
			menuItemFilterAlertRemove.ItemImage = defImage;
			if (AlertsService.Instance.Alerts.DoesFilterHaveAlert(filterId))
			{
				foreach (var alert in AlertsService.Instance.Alerts.GetAllAlerts())
				{
                    if (alert.AlertType == AlertType.FILTER)
                    {
                        // Every FILTER alert is taken to carry a FilterAlertEquation; any other
                        // EquationDescriptionInfo type would throw InvalidCastException here.
                        FilterAlertEquation fltrEqu = (FilterAlertEquation) alert.EquationDescriptionInfo;
                        if (fltrEqu.FilterId == filterId)
                        {
                            if (fltrEqu.AlertOnEnter)
                            {
                                menuItemFilterAlertAdd.ItemText =
                                    TcTextTranslation.ArabizingFormText("Edit Enter Alert",
                                        118);
                                menuItemFilterAlertAdd.Tag = alert.ID;
                                menuItemFilterAlertAdd.ItemImage = editImage;
                            }
                            else
                            {
                                menuItemFilterAlertRemove.ItemText =
                                    TcTextTranslation.ArabizingFormText("Edit Exit Alert",
                                        119);
                                menuItemFilterAlertRemove.Tag = alert.ID;
                                menuItemFilterAlertRemove.ItemImage = editImage;
                            }
                        }
                    }
				}
			}
		}

		/// <summary>
		/// Opens the shared alerts center dialog modally, limited to filter alerts.
		/// </summary>
		private void AutoHideToolBarFilterAlert_AlertsCenter(object sender, EventArgs e)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.OpenAlertsCenterFromFilters, "", "");
			AlertsCenterDialog dlg =  AlertsCenterDialog.Instance;
			dlg.FilterAlertType = AlertType.FILTER.ToString();
			dlg.ShowDialog(this);
		}

		/// <summary>
		/// Does nothing without a selected filter. After the feature and connection checks, an
		/// empty Tag means no enter alert exists yet, so a new one is added for the current filter,
		/// watchlist and sector; otherwise the alert whose ID ItemBeforePopUpShow stored is edited.
		/// </summary>
		private void AddEditEnterFilterAlert_Click(object sender, EventArgs e)
		{
			var filterId = Common.ConversionUtils.ToString(AutoHideToolBarFilters.Tag);
			if (string.IsNullOrEmpty(filterId))
				return;

			UnAuthorizedFeatureReason unAuthorizedFeatureReason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts, out unAuthorizedFeatureReason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Alerts, this, unAuthorizedFeatureReason);
				return;
			}
			
			if (!ApplicationStateService.Instance.IsConnectedToInternet)
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Adding FilterAlert", 0), "", TcTextTranslation.ArabizingFormText("You must be connected to Internet to do this operation", 171)), this);
				return;
			}
			
			var alertId = Common.ConversionUtils.ToString(menuItemFilterAlertAdd.Tag);
			if (string.IsNullOrEmpty(alertId))
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.AddAlertFilterEnter, "", "");
				AlertsService.Instance.AddFilterAlert(this, filterId, MarketWatchProperties.WatchlistID, MarketWatchProperties.SectorID, true);
			}
			else
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.EditAlertFilterEnter, "", "");
				AlertsService.Instance.EditAlert(this, alertId);
			}
		}
		
		/// <summary>
		/// The exit counterpart of AddEditEnterFilterAlert_Click: the same checks and flow, but it
		/// reads the second item's tag and passes false to AddFilterAlert.
		/// </summary>
		private void AddEditExitFilterAlert_Click(object sender, EventArgs e)
		{
			var filterId = Common.ConversionUtils.ToString(AutoHideToolBarFilters.Tag);
			if (string.IsNullOrEmpty(filterId))
				return;

			UnAuthorizedFeatureReason unAuthorizedFeatureReason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts, out unAuthorizedFeatureReason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Alerts, this, unAuthorizedFeatureReason);
				return;
			}
			
			if (!ApplicationStateService.Instance.IsConnectedToInternet)
			{
				MessageBoxService.ShowMessageBox(
					new ErrorMessageBoxParams(
						TcTextTranslation.ArabizingFormText("Adding FilterAlert", 0),
						"",
						TcTextTranslation.ArabizingFormText("You must be connected to Internet to do this operation", 171)),
					this);
				return;
			}
			
			var alertId = Common.ConversionUtils.ToString(menuItemFilterAlertRemove.Tag);
			if (string.IsNullOrEmpty(alertId))
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.AddAlertFilterExit, "", "");
				AlertsService.Instance.AddFilterAlert(this, filterId, MarketWatchProperties.WatchlistID, MarketWatchProperties.SectorID, false);
			}
			else
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.EditAlertFilterExit, "", "");
				AlertsService.Instance.EditAlert(this, alertId);
			}
		}
		
		/// <summary>
		/// Opens the dockable alerts log first and then hands its shared instance the current
		/// filter ID, which may be empty when no filter is selected.
		/// </summary>
		private void AutoHideToolBarFilterAlert_AlertsLog(object sender, EventArgs e)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.ShowAlertsCenterFromFilters, "", "");
			var filterId = Common.ConversionUtils.ToString(AutoHideToolBarFilters.Tag);
			DockableScreensService.Instance.OpenDockableWindow(new AlertsLogScreenParams());
			AlertsLogScreen.GetInstance().SetFilterID(filterId);
		}

		/// <summary>
		/// The filter alert menu on the toolbar; it is created hidden in InitFlatToolbar.
		/// </summary>
		public FlatAutoHideToolbarItem AutoHideToolBarFilterAlert;
		public FlatAutoHideToolbarItem AutoHideToolBarFiltersSeperator;
		public CustomAutoCompleteTextBoxControl AutoCompleteTextBox;
		#endregion iGrid
		
		#region General


		/// <summary>
		/// Set the direction of the controls to rtl if language is Arabic.
		/// </summary>
		/// <remarks></remarks>
		private void SetCtrlDirection()
		{
			// Only the grid container is turned around here; the toolbar and each of its items get
			// their direction in InitFlatToolbar.
			if (GlobalFlags.IsArabic)
			{
				ctrl_CustomGridContainer.RightToLeft = RightToLeft.Yes;
			}

		}
		
		/// <summary>
		/// Translate control text.
		/// </summary>
		/// <remarks></remarks>
		private void SetCtrlText()
		{
			Text = TcTextTranslation.ArabizingFormText("Market Watch", 0);
		}
		
        #endregion General
        


		#region FormsEvents
		
		/// <summary>
		/// Undoes each of the six registrations made in the constructor, so no service calls back
		/// into a disposed screen.
		/// </summary>
		public void MDI_Child_MarketWatch_Disposed(object sender, EventArgs e)
		{
			WatchlistsService.Instance.RemoverSubscriber(this);
			AlertsService.Instance.UnRegisterAlertsListenerScreen(this);
			SmartOrdersService.Instance.UnRegisterSmartOrdersListenerScreen(this);
			AnnouncementsService.Instance.UnRegisterSubscriber(this);
			GenericColumnHandler.Instance.UnRegisterListener(this);
			QuotesTopicService.Instance.UnRegisterSubscriber(this);
		}
		
		/// <summary>
		/// The title is the custom title, or the watchlist name when that is empty. When a filter
		/// with a name is selected, the visible company count is added at the end, for example "(F:
		/// 12)".
		/// </summary>
		public override IWindowTitleInfo GetWindowTitleInfo()
		{
			WindowTitleInfo lInfo = new WindowTitleInfo();
			lInfo.Title = new WindowTitleTextItem(CustomTitle);
			if (string.IsNullOrEmpty(lInfo.Title.Text))
			{
				lInfo.Title = new WindowTitleTextItem(MarketWatch_Watchlist.GetWatchlistName());
			}
			
			if (!string.IsNullOrEmpty(MarketWatch_Filter.GetFilterName()))
			{
				lInfo.TitleEndExtraParams.Add(new WindowTitleTextItem(string.Format("(F: {0})", MarketWatch_Filter.VisibleCompaniesCount)));
			}
			
			return lInfo;
		}

		#endregion Events


		#region LoadSaveProperties

		/// <summary>
		/// Applies the application-wide grid settings first and then the saved defaults for this
		/// properties type, so the saved values win wherever both set the same thing.
		/// </summary>
		protected virtual void LoadDefaultProperties()
		{
		    TcAppSharedMethods.ApplyApplicationProperties(CustomIGrid1);

            MarketWatchProperties = (clsMarketWatchProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsMarketWatchProperties));
			LoadDefault(MarketWatchProperties);
            

		}

		/// <summary>
		/// Applies the given properties to the grid and copies a fixed list of fields into
		/// MarketWatchProperties, which must not be null. When both are the same object, as in
		/// LoadDefaultProperties and SetProperties, the copies change nothing and only the grid
		/// steps matter. Fields not listed, such as Title, WatchlistID or ConditionID, are not
		/// copied.
		/// </summary>
		public void LoadDefault(clsMarketWatchProperties properties)
		{
			if (properties.RealTimeSort)
			{
				GridSorter = safeIGridSorter;
			}
			else
			{
				GridSorter = safeNoRealTimeSort;
			}
			CustomIGrid1.UserRowMode = true;
			// FreezeColumnIndex is used as the number of frozen leading columns.
			CustomIGrid1.FrozenArea.ColCount = properties.FreezeColumnIndex;
			// The default row covers rows added later; the loop resizes the rows already there.
			CustomIGrid1.DefaultRow.Height = properties.RowHeight;
			foreach (iGRow row in CustomIGrid1.Rows)
			{
				row.Height = properties.RowHeight;
			}
				
			MarketWatchProperties.RealTimeSort = properties.RealTimeSort;
			
			// PopUp Window
			MarketWatchProperties.FilterLogAudioFileIndex = properties.FilterLogAudioFileIndex;
			MarketWatchProperties.LoggingOptionsIndex = properties.LoggingOptionsIndex;
			MarketWatchProperties.ShowFilterLogPopup = properties.ShowFilterLogPopup;
			MarketWatchProperties.AutoScroll = properties.AutoScroll;
			
			MarketWatchProperties.AutoScrollSpeed = properties.AutoScrollSpeed;
			MarketWatchProperties.ColorEntireRow = properties.ColorEntireRow;
			MarketWatchProperties.WithUpDownNetChange = properties.WithUpDownNetChange;
			
			MarketWatchProperties.Index_BackColor = properties.Index_BackColor;
			MarketWatchProperties.Index_ForeColor = properties.Index_ForeColor;
			
			MarketWatchProperties.Header_BackColor1 = properties.Header_BackColor1;
			MarketWatchProperties.Header_BackColor2 = properties.Header_BackColor2;
			MarketWatchProperties.Header_ForeColor = properties.Header_ForeColor;
			CustomIGrid1.Header_BackColor1 = properties.Header_BackColor1;
			CustomIGrid1.Header_BackColor2 = properties.Header_BackColor2;
			CustomIGrid1.Header_ForeColor = properties.Header_ForeColor;
			
			
			MarketWatchProperties.VisibleColumns = properties.VisibleColumns;
			MarketWatchProperties.ColumnsColors = properties.ColumnsColors;
			MarketWatchProperties.ColumnsDblClickScreen = properties.ColumnsDblClickScreen;
			MarketWatchProperties.ColumnsConditionalFormatting = properties.ColumnsConditionalFormatting;
			ColumnsConditionalFormat.ColumnsConditionalFormatting = properties.ColumnsConditionalFormatting;
			
			MarketWatchProperties.ShowCompaniesWithAccumulatedLossesColumn = properties.ShowCompaniesWithAccumulatedLossesColumn;
			MarketWatchProperties.ShowNotesColumn = properties.ShowNotesColumn;
			MarketWatchProperties.ShowAlertsColumn = properties.ShowAlertsColumn;
			MarketWatchProperties.ShowNewsColumn = properties.ShowNewsColumn;
			MarketWatchProperties.UseIndexesDifferentColors = properties.UseIndexesDifferentColors;
			
			MarketWatchProperties.ShowColumnsSummary = properties.ShowColumnsSummary;
			MarketWatchProperties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
			
			// Runs after VisibleColumns has been copied so the grid helper sees the new column
			// list.
			MarketWatch_Grid.UpdateVisibleColumns();
			ctrl_CustomGridContainer.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;

			// The speed is multiplied by 1000 for the interval, so a speed of 3 gives 3000.
			AutScrollGrid.Interval = properties.AutoScrollSpeed * 1000;
			AutScrollGrid.EnableScrolling = properties.AutoScroll;

		}
		
		#endregion LoadSaveProperties


		#region Toolbar
		#endregion Toolbar


		#region Print
		
		/// <summary>
		/// The IScreen members just forward to the public print methods.
		/// </summary>
		void IScreen.PrintPreviewScreen()
		{
			PrintPreviewWindow();
		}

		public override void PrintPreviewWindow()
		{
			// Each print or preview uses the auto-size style, which is set again every time before
			// printing.
			printManager.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.iGPrintAutoSize;
			 this.printManager.PrintPreview(CustomIGrid1);
		}

		void IScreen.PrintScreen()
		{
			PrintWindow();
		}

		public override void PrintWindow()
		{
			printManager.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.iGPrintAutoSize;
			this.printManager.Print(CustomIGrid1);
		}


		private EvteRio.Windows.iGridLib.Printing.iGPrintManager printManager;

		#endregion Print


		#region Popup

		/// <summary>
		/// Does nothing when the watchlist has sections or no real filter is selected (no Tag, or
		/// the Tag "-1"); otherwise shows the message over the grid for the given number of
		/// seconds.
		/// </summary>
		public void ShowPopWindow(string message, int showningIntervalSeconds)
		{
			if (MarketWatch_Watchlist.IsWatchlistContainsSections) return;
			
			if (AutoHideToolBarFilters.Tag == null
			    || AutoHideToolBarFilters.Tag.ToString().Equals("-1"))
			{
				return;
			}

			Ctrl_PopupMessageContainer1.Message = message;
			Ctrl_PopupMessageContainer1.ShowingTimeInSeconds = showningIntervalSeconds;
			Ctrl_PopupMessageContainer1.ShowOnForm(CustomIGrid1);
		}

		#endregion Popup


		#region General Public

		
		/// <summary>
		/// Reads both authorization flags again, resets the grid container, falls back to the
		/// default watchlist when the current one is no longer available, and reloads columns and
		/// watchlist in that order.
		/// </summary>
		public void Reset()
		{
            IsMarketWatchInstantDetailedQuoteToolTipAuthorized = AuthorizationService.Instance.IsAuthorized(FeatureType.InstantDetailedQuoteTooltip);
		    IsAlertsAuthorized = AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts);
			ctrl_CustomGridContainer.Reset();
			
			if (!MarketWatch_Watchlist.IsSelectedWatchlistBelongsToAvaialbleWatchlists(MarketWatchProperties.WatchlistID))
			{
				MarketWatchProperties.WatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();
			}
			MarketWatch_Grid.UpdateVisibleColumns();
			MarketWatch_Watchlist.SetWatchList(MarketWatchProperties.WatchlistID);
		}
		
		public void OnMarketOpenReset(string marketAbrv)
		{
		}
		
		
		/// <summary>
		/// Ignores an empty symbol, a symbol without a row and a grid without the notes column. The
		/// cell holds the note's back and fore colors as ARGB integers joined by an underscore, for
		/// example "-1_-16777216" for white on black, or just "_" when there is no note.
		/// </summary>
		public void NotesUpdated(string symbol)
		{
			if ((string.IsNullOrEmpty(symbol)) || (!CustomIGrid1.Rows.KeyExists(symbol))
			    || (!CustomIGrid1.Cols.KeyExists(MarketWatchGridColumnsID.NOTES_COLUMN_ID)))
			{
				return;
			}

			cls_NoteInfo info = NotesService.Manager.GetNote(symbol);
			string oldColor = ConversionUtils.ToString(CustomIGrid1.Cells[symbol, MarketWatchGridColumnsID.NOTES_COLUMN_ID].Value);
			CustomIGrid1.Cells[symbol, MarketWatchGridColumnsID.NOTES_COLUMN_ID].Value = info != null ? Convert.ToString(info.BackColor.ToArgb()) + "_" + Convert.ToString(info.ForeColor.ToArgb()) : "_";
			// The old text is passed so the sorter can move the row if the notes column is the
			// sort key.
			GridSorter.CellValueChanged(CustomIGrid1.Rows[symbol].Cells[MarketWatchGridColumnsID.NOTES_COLUMN_ID], oldColor);
		}
		
		
		public void UpdateAutoLinkScreen(string symbol) { }
		
		/// <summary>
		/// Returns the first selected row's key. With no selection it returns the first row that is
		/// not an index, and null when the grid is empty or holds only indexes.
		/// </summary>
		public string GetActiveSymbol()
		{
			if (MarketWatch_Grid._MarketWatchGrid.Rows.Count > 0)
			{
				if (MarketWatch_Grid._MarketWatchGrid.SelectedRows.Count > 0)
				{
					return MarketWatch_Grid._MarketWatchGrid.SelectedRows[0].Key;
				}
				
				foreach (iGRow row in MarketWatch_Grid._MarketWatchGrid.Rows)
				{
					string companyID = row.Key;
					
					if (!MarketsInfoService.Instance.IsIndex(companyID))
					{
						return companyID;
					}
				}
			}
			
			return null;
		}

		/// <summary>
		/// Only stores the height in the properties and does nothing while they are null; rows are
		/// resized when LoadDefault runs.
		/// </summary>
		public int RowHeight
		{
			set
			{
				if (MarketWatchProperties != null)
					MarketWatchProperties.RowHeight = value;
			}
		}

		/// <summary>
		/// Every column gets the width the grid helper reports for its key.
		/// </summary>
		public void RecalculateColWidth()
		{
			foreach (iGCol col in CustomIGrid1.Cols)
			{
				col.Width = MarketWatch_Grid.GetColWidth(col.Key);
			}
		}

		#endregion General Public
		
		#region UI Updating

		/// <summary>
		/// Scans all contents of the main dock panel, including subclasses of this screen, and
		/// answers whether any open market watch uses the column.
		/// </summary>
		public static bool IsUsedInMarketWatch(string id)
		{
			foreach (IDockContent lDockContent in MDI.Instance.dockPanel.Contents)
			{
				if (lDockContent is MarketWatchScreen && ((MarketWatchScreen)lDockContent).MarketWatch_Grid.IsColumnUsedInGrid(id))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when any open market watch has the given filter selected.
		/// </summary>
		public static bool IsFilterUsedInMarketWatch(string id)
		{
			foreach (IDockContent lDockContent in MDI.Instance.dockPanel.Contents)
			{
				if (lDockContent is MarketWatchScreen)
				{
					if (((MarketWatchScreen)lDockContent).MarketWatch_Filter.GetFilterID() == id)
					{
						return true;
					}
				}
			}
			return false;
		}
		
		/// <summary>
		/// True when any open market watch's conditional formatting uses the given format ID.
		/// </summary>
		public static bool IsConditionalFormatUsedInMarketWatch(string id)
		{
			foreach (IDockContent lDockContent in MDI.Instance.dockPanel.Contents)
			{
				if (lDockContent is MarketWatchScreen)
				{
					if (((MarketWatchScreen)lDockContent).ColumnsConditionalFormat.IsConditionalFormatUsedInMarketWatch(id))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Clears every cell of the column and reports each old value to the sorter; nothing
		/// happens when the grid lacks the column.
		/// </summary>
		private void ResetColumnValues(string columnID)
		{
			if (CustomIGrid1.Cols.KeyExists(columnID))
			{
				foreach (iGCell cell in CustomIGrid1.Cols[columnID].Cells)
				{
					var oldValue = cell.Value;
					cell.Value = null;
					GridSorter.CellValueChanged(cell, oldValue);
				}
			}
		}
		
		/// <summary>
		/// Update Note Value In MarketWatch Grid
		/// </summary>
		/// <param name="symbol"></param>
		public void UpdateNote(string symbol)
		{
			// Only repaints the grid; unlike NotesUpdated, the cell value is not rebuilt here.
			if (CustomIGrid1.Cols.KeyExists(MarketWatchGridColumnsID.NOTES_COLUMN_ID) && CustomIGrid1.Rows.KeyExists(symbol)) {
				CustomIGrid1.Refresh();
			}
		}

		/// <summary>
		/// Update the News cell Value to Viewed In GoMarketWatch
		/// </summary>
		/// <param name="symbol"></param>
		/// <remarks></remarks>
		public void SetCompanyAnnouncementsAsViewed(string symbol)
		{
			// The news cell must hold a MarketWatchNewsColumn, since its status is changed in
			// place on the cast object; a null value would throw.
			if (!CustomIGrid1.Cols.KeyExists(MarketWatchGridColumnsID.MARKET_WATCH_NEWS))
			{
				return;
			}
			
			if (!CustomIGrid1.Rows.KeyExists(symbol))
			{
				return;
			}

			MarketWatchNewsColumn newsValue = (MarketWatchNewsColumn)(CustomIGrid1.Rows[symbol].Cells[MarketWatchGridColumnsID.MARKET_WATCH_NEWS].Value);
			NewsStatus ns = newsValue.NewsValue;
			// Already viewed or empty cells are left as they are, so the sorter is told only about
			// real changes.
			if ((ns == NewsStatus.Viewed) || (ns == NewsStatus.Empty))
			{
				return;
			}
			newsValue.NewsValue = NewsStatus.Viewed;

			// The object was changed in place, so no separate old value exists and null is passed.
			GridSorter.CellValueChanged(this.CustomIGrid1.Rows[symbol].Cells[MarketWatchGridColumnsID.MARKET_WATCH_NEWS], null);
		}

        /// <summary>
        /// Update the analysis cell Value in market watch
        /// </summary>
		public void UpdateAnalysisInMarketWatch(string symbol) {

            // Reads the company's analysis status from the service into the cell object in place,
            // and tells the sorter only when the status changed, passing the previous status.
            if (!CustomIGrid1.Cols.KeyExists(MarketWatchGridColumnsID.MARKET_WATCH_ANALYSIS))
            {
                return;
            }

            if (!CustomIGrid1.Rows.KeyExists(symbol))
            {
                return;
            }

            MarketWatchNewsColumn analysisValue = (MarketWatchNewsColumn)(CustomIGrid1.Rows[symbol].Cells[MarketWatchGridColumnsID.MARKET_WATCH_ANALYSIS].Value);
            NewsStatus ns = analysisValue.AnalysisValue;
            analysisValue.AnalysisValue = AnalysisService.Instance.GetCompanyAnalysisStatusForMarketWatch(symbol);
            
            if (ns == analysisValue.AnalysisValue){
                return;
            }
            GridSorter.CellValueChanged(this.CustomIGrid1.Rows[symbol].Cells[MarketWatchGridColumnsID.MARKET_WATCH_ANALYSIS], ns);
		
		}


		/// <summary>
		/// Builds a fresh news value for every row of the news column: Empty when the company has
		/// no announcements, otherwise Viewed or Not_Viewed. The analysis status is always set back
		/// to Empty, and the previous object goes to the sorter as the old value.
		/// </summary>
		public void ResetNewsColumnInMarketWatch()
		{
			if (!CustomIGrid1.Cols.KeyExists(MarketWatchGridColumnsID.MARKET_WATCH_NEWS))
			{
				return;
			}

			foreach (iGCell node in CustomIGrid1.Cols[MarketWatchGridColumnsID.MARKET_WATCH_NEWS].Cells)
			{
				string companyID = node.RowKey;
				// Cells whose row has an empty key are skipped.
				if (!string.IsNullOrEmpty(companyID))
				{
					MarketWatchNewsColumn newsValue = new MarketWatchNewsColumn();
					newsValue.NewsValue = NewsStatus.Empty;
					if (AnnouncementsService.Instance.IsCompanyHaveAnnouncements(companyID))
					{
						newsValue.NewsValue = AnnouncementsService.Instance.IsCompanyAnnouncementsViewed(companyID) ? NewsStatus.Viewed : NewsStatus.Not_Viewed;
					}
					
					newsValue.AnalysisValue = NewsStatus.Empty;
					
					object oldValue = CustomIGrid1.Rows[companyID].Cells[MarketWatchGridColumnsID.MARKET_WATCH_NEWS].Value;
					CustomIGrid1.Rows[companyID].Cells[MarketWatchGridColumnsID.MARKET_WATCH_NEWS].Value = newsValue;
					GridSorter.CellValueChanged(CustomIGrid1.Rows[companyID].Cells[MarketWatchGridColumnsID.MARKET_WATCH_NEWS], oldValue);
				}
			}
		}

		//
		// Filter Log Handling
		//
		public void UpdateFilterAlertToolBarVisiblity()
		{
			if (ConversionUtils.ToString(AutoHideToolBarFilters.Tag) != "-1" 
				&& ApplicationStateService.Instance.IsConnectedToInternet
				&& !MarketWatchFilterService.Instance.IsDefault(ConversionUtils.ToString(AutoHideToolBarFilters.Tag))
			    && !this.MarketWatch_Watchlist.IsWatchlistContainsSections)
			{
				AutoHideToolBarFilterAlert.Visible = true;
				AutoHideToolBarFilterAlert.Refresh();
			}
		}
		
		//
		// Alerts Handling
		//
		public void PopulateAlerts()
		{
			UpdateFilterAlertToolBarVisiblity();
			if (!CustomIGrid1.Cols.KeyExists(MarketWatchGridColumnsID.ALERTS_COLUMN_ID)) {
				return ;
			}
			MarketWatch_Watchlist.UpdateStaticValues();
		}
		
		
		//
		// Smart Orders Handling
		//
		public void PopulateSmartOrders()
		{
			if (!CustomIGrid1.Cols.KeyExists(MarketWatchGridColumnsID.SMART_ORDERS_COLUMN_ID)) {
				return ;
			}
			MarketWatch_Watchlist.UpdateStaticValues();
		}
		public void HandleSmartOrdersDisposed()
		{
			if (!CustomIGrid1.Cols.KeyExists(MarketWatchGridColumnsID.SMART_ORDERS_COLUMN_ID)) {
				return ;
			}
			MarketWatch_Watchlist.UpdateStaticValues();
		}

		public void ShowLoadingImage()
		{
		}
		
		public void HideLoadingImage()
		{
		}
		
		/// <summary>
		/// Watchlist service events are passed to the watchlist helper; adding and updating both
		/// refresh that watchlist's information.
		/// </summary>
		public void WatchlistAdded(string watchlistID)
		{
			MarketWatch_Watchlist.UpdateWatchlistInfo(watchlistID);
		}

		public void WatchlistDeleted(string watchlistID)
		{
			MarketWatch_Watchlist.WatchlistDeleted(watchlistID);
		}

		public void WatchlistUpdated(string watchlistID)
		{
			MarketWatch_Watchlist.UpdateWatchlistInfo(watchlistID);
		}

		public void SetWatchlist(string watchlistID)
		{
			MarketWatch_Watchlist.SetWatchList(watchlistID);
		}

        /// <summary>
        /// Stock market announcements are ignored. For a company row with a news column, the viewed
        /// state is worked out again and the sorter is told only when it changed.
        /// </summary>
        public void AnnouncementAdded(AnnouncementInfo announcementInfo)
        {
			if (announcementInfo.AnnouncementsCategory == AnnouncementsCategory.StockMarket)
				return;

			if (!CustomIGrid1.Cols.KeyExists(MarketWatchGridColumnsID.MARKET_WATCH_NEWS))
            {
                return;
            }

            if (!CustomIGrid1.Rows.KeyExists(announcementInfo.Symbol))
            {
                return;
            }
            MarketWatchNewsColumn newsValue = (MarketWatchNewsColumn)(CustomIGrid1.Rows[announcementInfo.Symbol].Cells[MarketWatchGridColumnsID.MARKET_WATCH_NEWS].Value);
            NewsStatus ns = newsValue.NewsValue;
            newsValue.NewsValue = AnnouncementsService.Instance.IsCompanyAnnouncementsViewed(announcementInfo.Symbol) ? NewsStatus.Viewed : NewsStatus.Not_Viewed;
	     	
	     	if (ns == newsValue.NewsValue) {
	     		return ;
	     	}
            
            GridSorter.CellValueChanged(this.CustomIGrid1.Rows[announcementInfo.Symbol].Cells[MarketWatchGridColumnsID.MARKET_WATCH_NEWS], null);

        }

        /// <summary>
        /// After a delete, the status falls back to Empty when the company has no announcements
        /// left; otherwise it is Viewed or Not_Viewed as in AnnouncementAdded.
        /// </summary>
        public void AnnouncementDeleted(AnnouncementInfo announcementInfo)
        {
			if (announcementInfo.AnnouncementsCategory == AnnouncementsCategory.StockMarket)
				return;
			if (!CustomIGrid1.Cols.KeyExists(MarketWatchGridColumnsID.MARKET_WATCH_NEWS))
            {
                return;
            }

            if (!CustomIGrid1.Rows.KeyExists(announcementInfo.Symbol))
            {
                return;
            }
            MarketWatchNewsColumn newsValue = (MarketWatchNewsColumn)(CustomIGrid1.Rows[announcementInfo.Symbol].Cells[MarketWatchGridColumnsID.MARKET_WATCH_NEWS].Value);
            NewsStatus ns = newsValue.NewsValue;
            newsValue.NewsValue = NewsStatus.Empty;
            if (AnnouncementsService.Instance.IsCompanyHaveAnnouncements(announcementInfo.Symbol))
            {
                newsValue.NewsValue = AnnouncementsService.Instance.IsCompanyAnnouncementsViewed(announcementInfo.Symbol) ? NewsStatus.Viewed : NewsStatus.Not_Viewed;
            }
	     	
	     	if (ns == newsValue.NewsValue) {
	     		return ;
	     	}
	     	
            GridSorter.CellValueChanged(this.CustomIGrid1.Rows[announcementInfo.Symbol].Cells[MarketWatchGridColumnsID.MARKET_WATCH_NEWS], null);
            
        }

        /// <summary>
        /// The same check as AnnouncementAdded: the status is recomputed from the viewed state and
        /// reported only when it changed.
        /// </summary>
        public void AnnouncementUpdated(AnnouncementInfo announcementInfo)
        {
			if (announcementInfo.AnnouncementsCategory == AnnouncementsCategory.StockMarket)
				return;
			if (!CustomIGrid1.Cols.KeyExists(MarketWatchGridColumnsID.MARKET_WATCH_NEWS))
            {
                return;
            }
            
            if (!CustomIGrid1.Rows.KeyExists(announcementInfo.Symbol))
            {
                return;
            }
            MarketWatchNewsColumn newsValue = (MarketWatchNewsColumn)(CustomIGrid1.Rows[announcementInfo.Symbol].Cells[MarketWatchGridColumnsID.MARKET_WATCH_NEWS].Value);
            NewsStatus ns = newsValue.NewsValue;
            newsValue.NewsValue = AnnouncementsService.Instance.IsCompanyAnnouncementsViewed(announcementInfo.Symbol) ? NewsStatus.Viewed : NewsStatus.Not_Viewed;
	     	
	     	if (ns == newsValue.NewsValue) {
	     		return ;
	     	}	     	
	     	
            GridSorter.CellValueChanged(this.CustomIGrid1.Rows[announcementInfo.Symbol].Cells[MarketWatchGridColumnsID.MARKET_WATCH_NEWS], null);

        }

        /// <summary>
        /// A bulk delete reloads the static values of all rows instead of handling each row.
        /// </summary>
        public void AnnouncementsDeleted()
        {
            MarketWatch_Watchlist.UpdateStaticValues();
        }

        public void AnnoucemenentsViewed(string companySymbol)
        {
            SetCompanyAnnouncementsAsViewed(companySymbol);
        }

        public void AnnoucementsRefresh()
        {
           
        }

		public override bool ShowCloneScreenOption()
		{
			return true;
		}

		/// <summary>
		/// Checks the feature and the open-screen limit, then clones the current properties, which
		/// GetProperties has just refreshed. The forex default watchlist gets a
		/// ForexMarketWatchScreen, any other a plain one; the clone is not auto-linked and opens
		/// floating.
		/// </summary>
		public override void CloneScreen()
		{
            // Check Authorization First
            UnAuthorizedFeatureReason unAuthorizedFeatureReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.MarketWatch, out unAuthorizedFeatureReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.MarketWatch, this, unAuthorizedFeatureReason);
                return;
            }

			if (!DockableScreensService.Instance.IsAllowToOpenScreen(Type))
				return;
			
			clsMarketWatchProperties lProperties = (clsMarketWatchProperties)clsPropertiesReadWrite.CloneProperties(Properties);
			MarketWatchScreen mw;
			if (lProperties.WatchlistID == WatchlistsService.DEFAULT_FOREX_WATCHLIST_ID) {
				mw = new ForexMarketWatchScreen();
			} else {
				mw = new MarketWatchScreen();
			}
			mw.Properties = lProperties;
			mw.AutoLink = AutoLinkColor.None;
			// The watchlist is set again after the properties are applied, although SetProperties
			// already loads it.
			mw.MarketWatch_Watchlist.SetWatchList(lProperties.WatchlistID);
			TCDockContent.OpenDockableWindow(mw, DockState.Float);
		}
        #endregion UI Updating
        
        #region IQuoteSubscriber Implementation

        /// <summary>
        /// The subscription symbols are exactly the grid's row keys; the set absorbs duplicate
        /// keys.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            HashSet<string> symbols = new HashSet<string>();
            foreach (iGRow row in CustomIGrid1.Rows)
            {
                symbols.Add(row.Key);
            }
            return symbols;
        }

        /// <summary>
        /// Turns grid columns into quote fields. Five static columns are left out, the news column
        /// asks for news status and company color, and the color column asks for company, sector
        /// and market colors. The eight fields added at the end are requested whichever columns are
        /// shown.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> ret = new HashSet<string>();
            foreach(iGCol col in CustomIGrid1.Cols) {
                if (col.Key != CompanyStaticValuesColumnID.COMPANY_SYMBOL && col.Key != MarketWatchGridColumnsID.ALERTS_COLUMN_ID
                    && col.Key != CompanyStaticValuesColumnID.COMPANY_SHORT_NAME && col.Key != SmartOrderColumnID.NEW_COLUMN_ID
                    && col.Key != CompanyStaticValuesColumnID.COMPANY_NAME) {
                    if (col.Key == MarketWatchGridColumnsID.MARKET_WATCH_NEWS) {
                        ret.Add(QuoteTopicDataIndexes.NEWS_STATUS);
                        ret.Add(CompanyStaticValuesColumnID.COMPANY_ARGB);
                    } else if (col.Key == MarketWatchGridColumnsID.COMPANY_ARGB_COLUMN_ID) {
                        ret.Add(CompanyStaticValuesColumnID.COMPANY_ARGB);
                        ret.Add(QuoteTopicDataIndexes.SECTOR_ARGB);
                        ret.Add(QuoteTopicDataIndexes.MARKET_ARGB);
                    } else {
                        ret.Add(col.Key);
                    }
                }
            }
            ret.Add(MarketWatchGridColumnsID.MARKET_WATCH_CHANGE_MARKET_STATUS);
            ret.Add(CompanyStaticValuesColumnID.MARKET_ABRV);
            ret.Add(MarketWatchGridColumnsID.COMPANY_ID_COLUMN_ID);
            ret.Add(MarketWatchGridColumnsID.HightlightRow);
            ret.Add(MarketWatchGridColumnsID.adjusted_close_qtty);
            ret.Add(MarketWatchGridColumnsID.adjusted_close_price);
            ret.Add(MarketWatchGridColumnsID.NOTES_COLUMN_ID);
            ret.Add(QuoteTopicDataIndexes.ANALYSIS_STATUS);
	        return ret;
        }
        
        /// <summary>
        /// The subscription carries the currently selected filter ID.
        /// </summary>
        public String QuoteFilterID()
        {
            return MarketWatch_Filter.GetFilterID();
        }

        /// <summary>
        /// Updates are ignored once the screen is disposed or has no window handle. The whole batch
        /// is applied between BeginUpdate and EndUpdate so the grid repaints once per batch, and
        /// the finally block ends the update even if a message handler throws.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            try
            {
                if (IsDisposed || !IsHandleCreated) return;
                CustomIGrid1.BeginUpdate();
                foreach (QuoteMessage quoteMessage in updates)
                {
                    MarketWatch_RealTime.HandleQuoteMessage(quoteMessage);
                }
            }
            finally {
                CustomIGrid1.EndUpdate();
            }
        }

		#endregion IQuoteSubscriber Implementation

	    #region Generic Column Handling

		/// <summary>
		/// For Update, a column the grid has gets a new caption, its conditional formatting
		/// replaced, its values cleared, and a queued subscription refresh to fetch new values. For
		/// Add, the grid helper adds the column. Any other operation type is ignored.
		/// </summary>
		public void HandleGenericColumnOperationFired(GenericColumnInfo columnInfo, GenericColumnOperationType operationType)
        {
            if (operationType == GenericColumnOperationType.Update)
            {
                if (!CustomIGrid1.Cols.KeyExists(columnInfo.Id)) return;
                AvailableColumnInfo lInfo = TickerChartLive.Services.AvailableColumns.AvailableColumnsService.Instance.GetColumnInfo(columnInfo.Id, true);
                CustomIGrid1.Cols[columnInfo.Id].Text = lInfo.Caption;
                ColumnsConditionalFormat.DeleteConditionalFormattingForColumn(columnInfo.Id);
                ColumnsConditionalFormat.AddConditionalFormatting(columnInfo.Id, columnInfo.ConditionalFormatId);
                ResetColumnValues(columnInfo.Id);
                CallSubscriptionTopicUpdatedWithDelay();
            } else if (operationType == GenericColumnOperationType.Add)
            {
                MarketWatch_Grid.AddGenericColumn(columnInfo);
            }
		}

		#endregion

        #region Column Filters Resets

        /// <summary>
        /// Resets the filters of every open market watch.
        /// </summary>
        public static void ResetAllMarketWatchesFilters()
        {
            foreach (IDockContent lDockContent in MDI.Instance.dockPanel.Contents)
            {
                if (lDockContent is MarketWatchScreen)
                {
					((MarketWatchScreen)lDockContent).MarketWatch_Filter.ResetFilters();
                }
            }
        }
        
        /// <summary>
        /// Resets only screens whose ConditionID appears in the list; the inner loop stops at the
        /// first match, and an empty list resets none.
        /// </summary>
        public static void ResetMarketWatchesThatUsesTheseFilters(List<string> lstFilters)
        {
            foreach (IDockContent lDockContent in MDI.Instance.dockPanel.Contents)
            {
                if (lDockContent is MarketWatchScreen)
                {
                    bool needToReset = false;
	                MarketWatchScreen lMarketWatchScreen = (MarketWatchScreen) lDockContent;
                    foreach (string lFilterID in lstFilters)
                    {
                        if (lMarketWatchScreen.MarketWatchProperties.ConditionID == lFilterID)
                        {
                            needToReset = true;
                            break;
                        }
                    }
		            
                    if (needToReset)
                    {
                        lMarketWatchScreen.MarketWatch_Filter.ResetFilters();
                    }
                }
            }
        }

	    #endregion Column Filters Resets

        #region ISubscription Implementation

        /// <summary>
        /// The request ID is built from the window GUID, so every call from this screen is queued
        /// with AsyncWorker under the same key.
        /// </summary>
        public void CallSubscriptionTopicUpdatedWithDelay() {
            string requestID = WindowGUID + "_callSubscriptionTopicUpdated";
            clsRequestInfo lInfo = new clsRequestInfo(requestID, 500);
            lInfo.MethodName = OnCallSubscriptionTopicUpdatedWithDelayFired;
            lInfo.Parameters = new object[] { };
            AsyncWorker.GetInstance.AddRequest(requestID, lInfo);
        }

        /// <summary>
        /// The queued callback runs the refresh on the main form's thread through BeginInvoke. The
        /// disposed and handle check is inside the delegate because the screen can close between
        /// queueing and running.
        /// </summary>
        public void OnCallSubscriptionTopicUpdatedWithDelayFired(object[] parameters)
        {
           TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() => {
                if (IsDisposed || !IsHandleCreated) return;
                SubscriptionTopicUpdated();
            }));
        }
        
        /// <summary>
        /// Tells the quote service that this subscriber's topics changed, then informs the log
        /// screen that the market-watch settings changed.
        /// </summary>
        public void SubscriptionTopicUpdated()
        {
            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
            logScreen.MarketWatchSettingsChanged();
        }
        #endregion ISubscription Implementation
    }
}
