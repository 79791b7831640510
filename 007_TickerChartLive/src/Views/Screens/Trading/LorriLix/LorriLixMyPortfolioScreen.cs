/*
 * Shows the trading positions of one LorriLix portfolio, or of all portfolios together, as a
 * single-instance dockable grid screen that live quotes keep up to date. Choosing a portfolio from
 * the toolbar, or loading the screen, goes through SetPortfolio: it clears the grid, fetches
 * positions from LorriLixService and rebuilds the rows in PublishBulkRealTimeData with placeholder
 * prices. As the quotes subscriber, the screen names its symbols and columns, and PushQuoteUpdates
 * then recomputes market value, unrealized profit and percent per row and flashes the price cell.
 * The properties object, the positions list and the per-row Sell buttons are shared state that
 * these paths rebuild and read in turn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Threading;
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
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomGridControl;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using TickerChartDocking.Docking;
using TickerChartLive.Loaders.Trading.LorriLix;
using TickerChartLive.Properties;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Services.Highlight;
using TickerChartLive.Services.TextTranslation;

using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Views.Controls.ColumnsSummary;

using TickerChartLive.Views.Dialogs.Trading.LorriLix.Properties_Window;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using ObtaRia;
using System.ComponentModel.Design;

namespace TickerChartLive.Views.Screens.Trading.LorriLix
{
	public partial class LorriLixMyPortfolioScreen : BrokerDockContent, TickerChartLive.Services.Screens.IScreen, TickerChartLive.Views.Controls.ContextMenu.IContextMenuInfo, TickerChartLive.Services.Quotes.IQuotesSubscriber
	{
		/// <summary>
		/// Working copy of the persisted settings. GetProperties copies the live screen state into
		/// it, and SetProperties and LoadDefault apply it to the grid.
		/// </summary>
		private TickerChartLive_Properties.clsLorriLixMyPortfolioProperties properties;

		/// <summary>
		/// The one open screen. The static Instance and InternalInstance replace it whenever it is
		/// null or disposed, so the screen is never created twice.
		/// </summary>
		public static LorriLixMyPortfolioScreen _Instance;

		private LorriLixGridSorter gridSorter;

		private GridLayoutInfo gridLayoutInfo;

		/// <summary>
		/// Sell buttons drawn in the Status column, keyed as row key + " - " + column key, for
		/// example "12-ABC - Status" for row "12-ABC". Each path that clears the grid rows also
		/// clears this map, so no stale key can match a rebuilt row.
		/// </summary>
		private Dictionary<string, CustomGridButton> gridButtons;

		private CustomAutoHideToolbar toolbar;

		private CustomGridContainerControl gridContainer;

		private CustomLoadingPanel loadingPanel;

		private FlatAutoHideToolbarItem portfolioToolbarItem;

		private FlatAutoHideToolbarSeprator toolbarSeparator;

		private FlatAutoHideToolbarItem refreshToolbarItem;

		/// <summary>
		/// Positions last fetched for the selected portfolio. The sort reset rebuilds the grid from
		/// this list, so it must be the list that produced the current rows.
		/// </summary>
		private List<TickerChartLive.Services.Trading.LorriLix.LorriLixPositionInfo> positions;

		/// <summary>
		/// Taken by HandleQuoteMessage so that quote batches update the rows one at a time.
		/// </summary>
		private object quotesLock;

		private clsRequestInfo requestInfo;

		/// <summary>
		/// Set by a header click on the column that is already sorted descending. It is read and
		/// cleared in Grid_BeforeContentsSorted, which turns that click into a return to the
		/// unsorted order.
		/// </summary>
		private bool resetSortRequested;

		private iGPrintManager printManager;

		private InternalFlatContextMenu contextMenuColumn;

		private FlatContextMenuSubItem contextMenuColumn_AutoResize;

		private FlatContextMenuSubItem contextMenuColumn_EditColumns;

		private FlatMenuStripSeparator contextMenuColumn_EditColumns_Separator;

		private FlatContextMenuSubItem contextMenuColumn_FreezeColumn;

		private FlatContextMenuSubItem contextMenuColumn_GridColors;

		private FlatMenuStripSeparator contextMenuColumn_RemoveColumn_Separator;

		private FlatContextMenuSubItem contextMenuColumn_RemoveColumn;

		/// <summary>
		/// Row context menu. BuildContextMenuSymbol sets it as the grid's context menu; when the
		/// click is on the header row, it cancels and opens contextMenuColumn instead.
		/// </summary>
		private ContextMenuSymbolControl contextMenuSymbol;

		private FlatContextMenuSubItem contextMenuSymbol_Sell;

		private FlatMenuStripSeparator contextMenuSymbol_Sell_Separator;

		private FlatContextMenuSubItem contextMenuSymbol_EditColumns;

		private FlatMenuStripSeparator contextMenuSymbol_EditColumns_Separator;

		private FlatContextMenuSubItem contextMenuSymbol_GridColors;

		private FlatMenuStripSeparator contextMenuSymbol_GridColors_Separator;

		private FlatContextMenuSubItem contextMenuSymbol_ColumnsSummary;

		private FlatMenuStripSeparator contextMenuSymbol_ColumnsSummary_Separator;

		private FlatContextMenuSubItem contextMenuSymbol_Properties;

		private IContainer components;

		public override ScreenType Type
		{
			get
			{
				return ScreenType.LorriLixMyPortfolio;
			}
		}

		public override Size DefaultSize
		{
			get
			{
				return new Size(780, 300);
			}
		}

		public override string GetWatchlistID()
		{
			return null;
		}

		public override TickerChartLive_Properties.Trader TraderType
		{
			get
			{
				return TickerChartLive_Properties.Trader.LorriLix;
			}
		}

		public override bool IsSingleInstance
		{
			get
			{
				return true;
			}
		}

		protected override bool IsScreenSpecificFeaturesAreAuthorized
		{
			get
			{
				// Both checks must pass: the feature must be authorized and the count of open
				// screens of this type must be under its limit.
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingMyPortfolioScreen))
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

		protected override string GetPersistString()
		{
			Type type = base.GetType();
			string typeName;
			// The persist string is the runtime type name and the window GUID joined by a comma,
			// so a saved layout can reopen this exact window.
			if (type == null)
			{
				typeName = null;
			}
			else
			{
				typeName = type.ToString();
			}
			return typeName + "," + base.WindowGUID;
		}

		public override IWindowTitleInfo GetWindowTitleInfo()
		{
			TickerChartDockContent.WindowTitleInfo windowTitleInfo = new TickerChartDockContent.WindowTitleInfo();
			windowTitleInfo.Title = new WindowTitleTextItem(base.CustomTitle);
			// An empty custom title falls back to the translated default title.
			if (string.IsNullOrEmpty(windowTitleInfo.Title.Text))
			{
				windowTitleInfo.Title = new WindowTitleTextItem(this.GetWindowTitle());
			}
			return windowTitleInfo;
		}

		private string GetWindowTitle()
		{
			return TcTextTranslation.ArabizingFormText("LorriLix - My Portfolio", 1);
		}

		internal CustomGrid CustomIGrid1
		{
			get
			{
				return this.gridContainer.MainGrid;
			}
		}

		public TickerChartLive_Properties.clsProperties Properties
		{
			get
			{
				return this.GetProperties();
			}
			set
			{
				this.SetProperties((TickerChartLive_Properties.clsLorriLixMyPortfolioProperties)value);
			}
		}

		private TickerChartLive_Properties.clsLorriLixMyPortfolioProperties GetProperties()
		{
			// Copies the live state into the properties object before it is returned for saving.
			// The portfolio comes from the toolbar item's Tag, which SetPortfolio keeps set to the
			// selected id.
			this.properties.WindowGUID = base.WindowGUID;
			this.properties.Title = base.CustomTitle;
			base.GetTabProperties(this.properties);
			this.properties.CustomGridLayout = this.gridLayoutInfo.Layout;
			this.properties.AutoLink = base.AutoLink;
			this.properties.VisibleColumns = this.GetPropertiesVisibleColumns();
			this.properties.PortfolioId = ConversionUtils.ToString(this.portfolioToolbarItem.Tag);
			// "-1" is the Total entry, meaning all portfolios, and is stored as is. Any other id
			// is first passed through the service.
			if (this.properties.PortfolioId != "-1")
			{
				this.properties.PortfolioId = LorriLixService.Instance.InvalidatePortfolioId(this.properties.PortfolioId);
			}
			this.properties.ShowColumnsSummary = this.contextMenuSymbol_ColumnsSummary.Checked;
			this.contextMenuSymbol_ColumnsSummary.Checked = this.properties.ShowColumnsSummary;
			// The summary settings are read back from the grid container, since the properties
			// dialog and summary cells change them there.
			this.properties.ColumnsSummaryProperties = this.gridContainer.ColumnsSummary.Properties;
			return this.properties;
		}

		private void SetProperties(TickerChartLive_Properties.clsLorriLixMyPortfolioProperties properties)
		{
			// Takes the object as the screen's own settings. Every later GetProperties call writes
			// into this same instance.
			this.properties = properties;
			base.CustomTitle = this.properties.Title;
			base.SetTabProperties(this.properties);
			// A stored IGridLayout string is loaded straight into the grid's layout object and
			// then emptied. It is applied once, and from then on only CustomGridLayout is used.
			if (!string.IsNullOrEmpty(this.properties.IGridLayout))
			{
				this.CustomIGrid1.LayoutObject.Text = this.properties.IGridLayout;
				this.properties.IGridLayout = string.Empty;
			}
			else
			{
				this.gridLayoutInfo.Layout = this.properties.CustomGridLayout;
			}
			base.AutoLink = this.properties.AutoLink;
			// LoadDefault runs after the layout is applied, so the saved visible-column order then
			// overrides the column positions the layout restored.
			this.LoadDefault(this.properties);
			this.SetPortfolio(this.properties.PortfolioId);
			// ChangeColumnsSummaryVisibility toggles the panel, and its event flips the menu check
			// in turn. Calling it only when the stored flag and the check differ keeps the two in
			// step instead of toggling twice.
			if (this.properties.ShowColumnsSummary != this.contextMenuSymbol_ColumnsSummary.Checked)
			{
				this.gridContainer.ChangeColumnsSummaryVisibility();
			}
		}

		[SuppressMessage("DocumentationTextSpellChecker", "S101:SpellCheck", Justification = "<Pending>")]
		public void LoadDefault(TickerChartLive_Properties.clsLorriLixMyPortfolioProperties properties)
		{
			this.properties.VisibleColumns = properties.VisibleColumns;
			this.properties.ColumnsSettings = properties.ColumnsSettings;
			if (!string.IsNullOrEmpty(this.properties.CustomGridLayout))
			{
				this.gridLayoutInfo.Layout = this.properties.CustomGridLayout;
			}
			this.UpdateVisibleColumns();
			this.properties.ShowColumnsSummary = properties.ShowColumnsSummary;
			this.properties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
			this.gridContainer.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;
		}

		private void UpdateVisibleColumns()
		{
			// Every column except Status is hidden first. The loop below then shows only the
			// listed ones, so any column missing from VisibleColumns stays hidden.
			foreach (iGCol iGCol in this.CustomIGrid1.Cols)
			{
				if (!(iGCol.Key == "Status"))
				{
					iGCol.Visible = false;
				}
			}
			// Columns are moved to index i + 1 because Status holds position 0. For example,
			// ["Symbol", "Quantity"] gives Symbol order 1 and Quantity order 2. A key with no
			// matching column is skipped, but it still uses up its index i.
			for (int i = 0; i <= this.properties.VisibleColumns.Length - 1; i++)
			{
				string columnKey = this.properties.VisibleColumns[i];
				if (this.CustomIGrid1.Cols.KeyExists(columnKey))
				{
					this.CustomIGrid1.Cols[columnKey].Visible = true;
					this.CustomIGrid1.Cols[columnKey].Move(i + 1);
					this.CustomIGrid1.Cols[columnKey].Order = i + 1;
				}
			}
		}

		[SuppressMessage("DocumentationTextSpellChecker", "S101:SpellCheck", Justification = "<Pending>")]
		public static bool IsInitialized
		{
			get
			{
				// True only while a screen exists and has not been disposed, so a closed screen
				// counts as not initialized.
				return LorriLixMyPortfolioScreen._Instance != null && !LorriLixMyPortfolioScreen._Instance.IsDisposed;
			}
		}

		[SuppressMessage("DocumentationTextSpellChecker", "S101:SpellCheck", Justification = "<Pending>")]
		public static void Instance(DockState dockSituation)
		{
			if (LorriLixMyPortfolioScreen._Instance == null || LorriLixMyPortfolioScreen._Instance.IsDisposed)
			{
				LorriLixMyPortfolioScreen lorriLixMyPortfolioScreen = new LorriLixMyPortfolioScreen();
				lorriLixMyPortfolioScreen.AutoLink = AutoLinkColor.Red;
				TCDockContent.OpenDockableWindow(lorriLixMyPortfolioScreen, dockSituation);
				LorriLixMyPortfolioScreen._Instance = lorriLixMyPortfolioScreen;
			}
			LorriLixMyPortfolioScreen._Instance.FocusSingleInstanceWindow();
		}

		public static LorriLixMyPortfolioScreen InternalInstance()
		{
			if (LorriLixMyPortfolioScreen._Instance == null || LorriLixMyPortfolioScreen._Instance.IsDisposed)
			{
				LorriLixMyPortfolioScreen._Instance = new LorriLixMyPortfolioScreen();
			}
			return LorriLixMyPortfolioScreen._Instance;
		}

		private LorriLixMyPortfolioScreen()
		{
			// Order matters here. InitDesigner creates the grid container that CustomIGrid1 reads,
			// the default properties must be loaded before UpdateVisibleColumns and FillPortfolios
			// use them, and gridLayoutInfo must exist before LoadDefault writes its layout.
			this.quotesLock = new object();
			this.printManager = new iGPrintManager();
			base.BackColor = Main.CurrentTheme.ChildForm_BackColor;
			this.InitializeComponent();
			this.properties = (TickerChartLive_Properties.clsLorriLixMyPortfolioProperties)TickerChartLive_Properties.clsPropertiesReadWrite.ReadDefaultProperties(typeof(TickerChartLive_Properties.clsLorriLixMyPortfolioProperties));
			this.gridButtons = new Dictionary<string, CustomGridButton>();
			this.InitDesigner();
			this.SetControlsDirection();
			this.InitFlatToolbar();
			base.Toolbar = this.toolbar;
			this.InitGrid();
			this.UpdateVisibleColumns();
			this.BuildContextMenuColumn();
			this.BuildContextMenuSymbol();
			this.FillPortfolios();
			this.gridSorter = new LorriLixGridSorter(this.CustomIGrid1);
			this.gridLayoutInfo = new GridLayoutInfo(this.CustomIGrid1);
			// The sorter starts with an empty sort, so rows keep the order in which
			// PublishBulkRealTimeData adds them until the user sorts.
			this.gridSorter.SortGrid.SortObject.Clear();
			this.LoadDefault(this.properties);
			// Registers for quotes now and unregisters in the Disposed handler, so each screen
			// stays subscribed exactly as long as it lives.
			QuotesTopicService.Instance.RegisterSubscriber(this);
			base.Load += LorriLixMyPortfolioScreen_Load;
			base.FormClosing += LorriLixMyPortfolioScreen_FormClosing;
			base.Disposed += LorriLixMyPortfolioScreen_Disposed;
		}

		private void InitDesigner()
		{
			this.toolbar = new CustomAutoHideToolbar();
			this.loadingPanel = new CustomLoadingPanel();
			// The grid container must be created before the next line, because CustomIGrid1 is
			// that container's MainGrid.
			this.gridContainer = new CustomGridContainerControl();
			((ISupportInitialize)this.CustomIGrid1).BeginInit();
			base.SuspendLayout();
			this.toolbar.Dock = DockStyle.Top;
			this.toolbar.Location = new Point(0, 0);
			this.toolbar.Padding = new Padding(5);
			this.toolbar.Size = new Size(866, 30);
			this.toolbar.TabStop = true;
			this.loadingPanel.Dock = DockStyle.Fill;
			this.gridContainer.Dock = DockStyle.Fill;
			// A click on a summary cell's settings opens the properties dialog on the summary tab
			// at that row and column.
			this.gridContainer.ColumnsSummary.SummaryCellSettingsOnClick += this.ColumnsSummaryCellSettings_Click;
			this.gridContainer.ColumnsSummaryVisibilityChanged += this.CustomGridContainerColumnsSummaryVisibilityChanged;
			this.CustomIGrid1.BorderStyle = iGBorderStyle.Simple3D;
			this.CustomIGrid1.Dock = DockStyle.Fill;
			this.CustomIGrid1.Header.Height = 25;
			this.CustomIGrid1.HorizontalGridlinesColor = SystemColors.ControlDark;
			this.CustomIGrid1.HotTracking = false;
			// These layout flags decide which parts of the column layout and row order a saved
			// layout string brings back when SetProperties loads it.
			this.CustomIGrid1.LayoutObject.Flags = iGLayoutFlags.PreserveColPos | iGLayoutFlags.PreserveColWidth | iGLayoutFlags.PreserveColVisibility | iGLayoutFlags.PreserveRowOrder;
			this.CustomIGrid1.Location = new Point(0, 30);
			this.CustomIGrid1.PageCapacity = 300;
			// An empty selection fore color leaves the text color to Grid_CellDynamicFormatting
			// and the selection settings applied in InitGrid.
			this.CustomIGrid1.SelCellsForeColor = Color.Empty;
			this.CustomIGrid1.SelCellsForeColorNoFocus = Color.Empty;
			this.CustomIGrid1.SelectionMode = iGSelectionMode.MultiExtended;
			this.CustomIGrid1.ShowHorizontalGridlines = true;
			this.CustomIGrid1.ShowVerticalGridlines = true;
			this.CustomIGrid1.SingleClickEdit = true;
			this.CustomIGrid1.Size = new Size(866, 426);
			this.CustomIGrid1.VerticalGridlinesColor = SystemColors.ControlDark;
			this.CustomIGrid1.CellDynamicFormatting += this.Grid_CellDynamicFormatting;
			this.CustomIGrid1.CellDoubleClick += this.Grid_CellDoubleClick;
			this.CustomIGrid1.KeyUp += this.Grid_KeyUp;
			this.CustomIGrid1.MouseDown += this.Grid_MouseDown;
			this.CustomIGrid1.CustomDrawCellForeground += this.Grid_CustomDrawCellForeground;
			// The sort handlers work as a set. ColHdrClick marks a reset request,
			// BeforeContentsSorted rebuilds the rows, CustomSort compares cells, and
			// AfterContentsSorted scrolls back to the top.
			this.CustomIGrid1.AfterContentsSorted += this.Grid_AfterContentsSorted;
			this.CustomIGrid1.BeforeContentsSorted += this.Grid_BeforeContentsSorted;
			this.CustomIGrid1.CustomSort += this.Grid_CustomSort;
			this.CustomIGrid1.CellMouseDown += this.Grid_CellMouseDown;
			this.CustomIGrid1.CellMouseLeave += this.Grid_CellMouseLeave;
			this.CustomIGrid1.CellMouseEnter += this.Grid_CellMouseEnter;
			this.CustomIGrid1.ColHdrClick += this.Grid_ColHdrClick;
			base.Controls.Add(this.gridContainer);
			base.Controls.Add(this.toolbar);
			base.Controls.Add(this.loadingPanel);
			((ISupportInitialize)this.CustomIGrid1).EndInit();
			base.ResumeLayout(false);
		}

		private void SetControlsDirection()
		{
			// Only the Arabic interface switches the whole form to right-to-left.
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			base.RightToLeft = RightToLeft.Yes;
		}

		private void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
		{
			this.OpenPropertiesScreen("Columns_Summary", rowIndex, colKey);
		}

		private void CustomGridContainerColumnsSummaryVisibilityChanged()
		{
			// Raised by the grid container each time the summary panel is toggled. Flipping the
			// check here keeps the menu item matching the panel whichever path toggled it.
			this.contextMenuSymbol_ColumnsSummary.Checked = !this.contextMenuSymbol_ColumnsSummary.Checked;
		}

		private void InitFlatToolbar()
		{
			if (GlobalFlags.IsArabic)
			{
				this.toolbar.RightToLeft = RightToLeft.Yes;
			}
			this.portfolioToolbarItem = new FlatAutoHideToolbarItem();
			// The portfolio item starts with empty text and a null Tag. SetPortfolio later writes
			// the selected portfolio's name and id into them.
			this.portfolioToolbarItem.ItemText = "";
			this.portfolioToolbarItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			this.portfolioToolbarItem.ItemFont = Main.CurrentTheme.NormalFont;
			this.portfolioToolbarItem.ItemImage = Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
			this.portfolioToolbarItem.AlwaysRenderTextLeftToRight = true;
			// The portfolio menu is rebuilt each time its popup opens, so portfolios that the
			// service learned about since the last opening appear.
			this.portfolioToolbarItem.ItemBeforePopUpShow = new EventHandler(this.AutoHideToolBarPortfolio_BeforeShow);
			if (GlobalFlags.IsArabic)
			{
				this.portfolioToolbarItem.RightToLeft = RightToLeft.Yes;
			}
			this.toolbar.Controls.Add(this.portfolioToolbarItem);
			this.toolbarSeparator = new FlatAutoHideToolbarSeprator();
			this.toolbar.Controls.Add(this.toolbarSeparator);
			this.refreshToolbarItem = new FlatAutoHideToolbarItem();
			this.refreshToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("Manual Refresh", 2);
			this.refreshToolbarItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			this.refreshToolbarItem.ItemFont = Main.CurrentTheme.NormalFont;
			this.refreshToolbarItem.ItemImage = Main.CurrentTheme.AlertsCenter_Refresh;
			this.refreshToolbarItem.Click += this.Refresh_Click;
			if (GlobalFlags.IsArabic)
			{
				this.refreshToolbarItem.RightToLeft = RightToLeft.Yes;
			}
			this.toolbar.Controls.Add(this.refreshToolbarItem);
		}

		private void Refresh_Click(object sender, EventArgs e)
		{
			// When the session is not logged in, the button only starts the login and does not
			// request positions.
			if (!LorriLixService.Instance.IsLoggedIn())
			{
				LorriLixService.Instance.Login();
				return;
			}
			// The loading panel shown here is hidden again by PublishBulkRealTimeData or
			// HandleSessionExpired.
			this.loadingPanel.ShowLoadingImage();
			LorriLixService.Instance.RefreshMyPositions();
		}

		private void AutoHideToolBarPortfolio_BeforeShow(object sender, EventArgs e)
		{
			this.FillPortfolios();
		}

		private void Portfolio_MBI_SelectedValueChanged(object sender, EventArgs e)
		{
			// The clicked item's Tag holds the portfolio number, or "-1" for Total. Items with an
			// empty Tag are ignored.
			string portfolioId = ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);
			if (!string.IsNullOrEmpty(portfolioId))
			{
				this.SetPortfolio(portfolioId);
			}
		}

		private void InitGrid()
		{
			this.CustomIGrid1.RowHeader.Visible = false;
			// Status always comes first. It is fixed at 70 pixels minimum width, takes no part in
			// sorting, and is drawn by Grid_CustomDrawCellForeground as the Sell button.
			iGCol iGCol = this.CustomIGrid1.AddDefaultColumn("Status", "", 70, false, true, false);
			iGCol.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
			iGCol.MinWidth = 70;
			iGCol.SortType = iGSortType.None;
			// All other columns come from the available-columns list for this screen. Symbol and
			// CompanyName get icon-capable columns, and Portfolio is added with its two flags the
			// other way round from the default columns.
			AvailableColumnInfo[] allColumnsInfo = LorriLixAvailableColumns.Instance.GetAllColumnsInfo(ColumnOwner.LorriLixMyPortfolio, AvailableColumnCategory.None);
			for (int i = 0; i < allColumnsInfo.Length; i++)
			{
				AvailableColumnInfo availableColumnInfo = allColumnsInfo[i];
				switch (availableColumnInfo.Name)
				{
				case "Symbol":
					this.CustomIGrid1.AddColumnWithIcons(availableColumnInfo.Name, availableColumnInfo.Caption, availableColumnInfo.Width, availableColumnInfo.NeedNumbersFont, new List<ColumIconDetails> { new ColumIconDetails(GridIconType.StrikerAndIcon, 1) }, true, false);
					break;
				case "CompanyName":
					this.CustomIGrid1.AddColumnWithIcons(availableColumnInfo.Name, availableColumnInfo.Caption, availableColumnInfo.Width, availableColumnInfo.NeedNumbersFont, new List<ColumIconDetails> { new ColumIconDetails(GridIconType.StrikerAndIcon, 2) }, true, false);
					break;
				case "Portfolio":
					this.CustomIGrid1.AddDefaultColumn(availableColumnInfo.Name, availableColumnInfo.Caption, availableColumnInfo.Width, availableColumnInfo.NeedNumbersFont, false, true);
					break;
				default:
					this.CustomIGrid1.AddDefaultColumn(availableColumnInfo.Name, availableColumnInfo.Caption, availableColumnInfo.Width, availableColumnInfo.NeedNumbersFont, true, false);
					break;
				}
			}
			// The gridline and selection colors set in InitDesigner are replaced here by the
			// application-wide grid color settings.
			this.CustomIGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
			this.CustomIGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
			this.CustomIGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
			this.CustomIGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
			this.CustomIGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
			this.CustomIGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
			this.CustomIGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
			this.CustomIGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
		}

		private void FillPortfolios()
		{
			// The menu is emptied first so the rebuild never duplicates items. When the service
			// has no portfolios, the menu stays empty and not even a Total entry is added.
			this.portfolioToolbarItem.MenuItems.Clear();
			if (LorriLixService.Instance.GetPortfoliosCount() == 0)
			{
				return;
			}
			using (List<LorriLixPortfolioInfo>.Enumerator enumerator = LorriLixService.Instance.GetAllPortfolios().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					LorriLixPortfolioInfo lorriLixPortfolioInfo = enumerator.Current;
					FlatToolbarSubItem flatToolbarSubItem = new FlatToolbarSubItem();
					flatToolbarSubItem.RightToLeft = this.portfolioToolbarItem.RightToLeft;
					flatToolbarSubItem.AlwaysRenderTextLeftToRight = true;
					flatToolbarSubItem.ItemText = LorriLixService.Instance.GetPortfolioName(lorriLixPortfolioInfo.PortfolioNumber);
					// The Tag carries the portfolio number that Portfolio_MBI_SelectedValueChanged
					// passes on to SetPortfolio.
					flatToolbarSubItem.Tag = lorriLixPortfolioInfo.PortfolioNumber;
					flatToolbarSubItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
					flatToolbarSubItem.TextFont = Main.CurrentTheme.NormalFont;
					flatToolbarSubItem.ItemImage = null;
					flatToolbarSubItem.Click += this.Portfolio_MBI_SelectedValueChanged;
					this.portfolioToolbarItem.MenuItems.Add(flatToolbarSubItem);
				}
			}
			FlatToolbarSubItem flatToolbarSubItem2 = new FlatToolbarSubItem();
			flatToolbarSubItem2.RightToLeft = this.portfolioToolbarItem.RightToLeft;
			flatToolbarSubItem2.ItemText = TcTextTranslation.ArabizingFormText("Total", 20);
			// "-1" marks the Total entry, which SetPortfolio loads through GetAllPositions instead
			// of a single portfolio.
			flatToolbarSubItem2.Tag = "-1";
			flatToolbarSubItem2.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			flatToolbarSubItem2.TextFont = Main.CurrentTheme.NormalFont;
			flatToolbarSubItem2.ItemImage = null;
			flatToolbarSubItem2.Click += this.Portfolio_MBI_SelectedValueChanged;
			this.portfolioToolbarItem.MenuItems.Add(flatToolbarSubItem2);
			// With no portfolio stored yet, the screen defaults to Total.
			if (string.IsNullOrEmpty(this.properties.PortfolioId))
			{
				this.properties.PortfolioId = ConversionUtils.ToString(flatToolbarSubItem2.Tag);
			}
		}

		public void SetPortfolio(string portfolioId)
		{
			try
			{
				// Rows and Sell buttons are cleared together before any check, so when there is no
				// internet connection the grid is left empty.
				this.CustomIGrid1.Rows.Clear();
				this.gridButtons.Clear();
				this.properties.PortfolioId = portfolioId;
				if (this.properties.PortfolioId == "-1")
				{
					this.portfolioToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("Total", 20);
				}
				else
				{
					this.properties.PortfolioId = LorriLixService.Instance.InvalidatePortfolioId(this.properties.PortfolioId);
					this.portfolioToolbarItem.ItemText = LorriLixService.Instance.GetPortfolioName(portfolioId);
				}
				// The Tag keeps the id exactly as passed in, before the service's conversion, and
				// GetProperties reads it back from here.
				this.portfolioToolbarItem.Tag = portfolioId;
				if (ApplicationStateService.Instance.IsConnectedToInternet)
				{
					LorriLixMyPortfolioScreen lorriLixMyPortfolioScreen = this;
					List<LorriLixPositionInfo> list;
					if (!(this.properties.PortfolioId == "-1"))
					{
						list = LorriLixService.Instance.GetPositions(portfolioId);
					}
					else
					{
						list = LorriLixService.Instance.GetAllPositions();
					}
					lorriLixMyPortfolioScreen.positions = list;
					// The fetched list is kept in positions before the rows are built, so a later
					// sort reset can rebuild the same rows.
					this.PublishBulkRealTimeData(this.positions);
					// Summary settings are reapplied after the rows are rebuilt so the summary
					// works on the new contents.
					this.gridContainer.ColumnsSummary.Properties = this.properties.ColumnsSummaryProperties;
				}
			}
			finally
			{
				base.UpdateWindowTitle();
			}
		}

		[SuppressMessage("DocumentationTextSpellChecker", "S101:SpellCheck", Justification = "<Pending>")]
		private void PublishBulkRealTimeData(List<LorriLixPositionInfo> positions)
		{
			try
			{
				if (positions == null)
				{
					return;
				}
				using (List<LorriLixPositionInfo>.Enumerator enumerator = positions.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						LorriLixPositionInfo lorriLixPositionInfo = enumerator.Current;
						iGRow iGRow = this.CustomIGrid1.Rows.Add();
						// The row key joins portfolio number and symbol, for example "12-ABC", so
						// the same symbol held in two portfolios under Total gets two distinct
						// rows.
						iGRow.Key = lorriLixPositionInfo.PortfolioNumber + "-" + lorriLixPositionInfo.Symbol;
						// The position object in Tag is what later handlers read for the symbol,
						// quantity and cost, and what they use to build sell orders.
						iGRow.Tag = lorriLixPositionInfo;
						CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(lorriLixPositionInfo.Symbol);
						// A symbol unknown to the market data gets its abbreviation trimmed for
						// display, an empty company name and no Sell button.
						if (companyInfo == null)
						{
							string trimmedSymbol = StringSearchUtil.TrimAbbreviation(lorriLixPositionInfo.Symbol);
							iGRow.Cells["Symbol"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(null, trimmedSymbol, GridIconType.StrikerAndIcon);
							iGRow.Cells["CompanyName"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(null, "", GridIconType.StrikerAndIcon);
						}
						else
						{
							iGRow.Cells["Symbol"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.SymbolWithoutAbrv, GridIconType.StrikerAndIcon);
							iGRow.Cells["CompanyName"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.Name, GridIconType.StrikerAndIcon);
						}
						iGRow.Cells["Portfolio"].Value = LorriLixService.Instance.GetPortfolioName(lorriLixPositionInfo.PortfolioNumber);
						iGRow.Cells["Quantity"].Value = ConversionUtils.ToString(lorriLixPositionInfo.Quantity, "N0");
						iGRow.Cells["Available"].Value = ConversionUtils.ToString(lorriLixPositionInfo.AvailableQuantity, "N0");
						iGRow.Cells["CostPrice"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(lorriLixPositionInfo.Symbol, lorriLixPositionInfo.AverageCostPrice, "N3");
						// The live columns start as "-" and are filled in by HandleQuoteMessage
						// when the first quote for the symbol arrives.
						iGRow.Cells["LastPrice"].Value = "-";
						iGRow.Cells["CostValue"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(lorriLixPositionInfo.Symbol, lorriLixPositionInfo.CostValue, "N3");
						iGRow.Cells["MarketValue"].Value = "-";
						iGRow.Cells["UnRealized"].Value = "-";
						iGRow.Cells["Percent"].Value = "-";
						if (companyInfo != null)
						{
							// The Status cell's AuxValue keeps the company symbol.
							// Grid_CellMouseDown treats an empty AuxValue as "no button here".
							iGCell iGCell = iGRow.Cells["Status"];
							iGCell.AuxValue = companyInfo.Symbol;
							CustomGridButton customGridButton = new CustomGridButton(iGRow.Key);
							this.gridButtons.Add(iGCell.RowKey + " - " + iGCell.ColKey, customGridButton);
							customGridButton.DrawBorder = false;
						}
					}
				}
				// This is called after every row exists, since QuoteSymbols builds the subscribed
				// symbol set from the rows' tags.
				QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
			}
			finally
			{
				// The sort in finally reapplies any active sort order to the newly added rows.
				this.CustomIGrid1.Sort();
				this.loadingPanel.HideLoadingImage();
			}
		}

		[SuppressMessage("DocumentationTextSpellChecker", "S101:SpellCheck", Justification = "<Pending>")]
		private void HandleQuoteMessage(QuoteMessage update)
		{
			object lockObject = this.quotesLock;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(lockObject, ref lockTaken);
				string quoteSymbol = update.CompanyInfo.Symbol;
				// Every row is checked, because under Total the same symbol can sit in several
				// portfolio rows.
				for (int i = 0; i < this.CustomIGrid1.Rows.Count; i++)
				{
					iGRow iGRow = this.CustomIGrid1.Rows[i];
					string key = iGRow.Key;
					LorriLixPositionInfo lorriLixPositionInfo = (LorriLixPositionInfo)iGRow.Tag;
					if (!(lorriLixPositionInfo.Symbol != quoteSymbol))
					{
						double lastPrice = update.ChangedData["LastTradedPrice"].DoubleValue;
						double heldQuantity = lorriLixPositionInfo.Quantity;
						double marketValue = lastPrice * heldQuantity;
						if (MarketsInfoService.Instance.IsCompanyInSukukMarket(lorriLixPositionInfo.Symbol))
						{
							marketValue /= 100.0;
						}
						double costValue = lorriLixPositionInfo.CostValue;
						// The previous price is read from the cell before it is overwritten, so
						// the up or down highlight compares the new price with the one shown until
						// now.
						double previousLastPrice = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(this.CustomIGrid1.Rows[key].Cells["LastPrice"].Value));
						string formattedValue = update.ChangedData["LastTradedPrice"].FormattedValue;
						double newLastPrice = ConversionUtils.ToDouble_WithHandlingSpecificValues(formattedValue);
						// Each write goes through ChangeCellValue so the sorter sees the old and
						// new value of every cell it touches.
						this.ChangeCellValue(this.CustomIGrid1.Rows[key].Cells["LastPrice"], formattedValue);
						this.ChangeCellValue(this.CustomIGrid1.Rows[key].Cells["MarketValue"], FormattingValuesUtilsForLive.Instance.FormatField("LastTradedPrice", ConversionUtils.ToString(marketValue), quoteSymbol));
						this.ChangeCellValue(this.CustomIGrid1.Rows[key].Cells["UnRealized"], FormattingValuesUtilsForLive.Instance.FormatField("LastTradedPrice", ConversionUtils.ToString(marketValue - costValue), quoteSymbol));
						// The percent is the unrealized amount as a share of cost: (marketValue -
						// costValue) / costValue * 100.
						this.ChangeCellValue(this.CustomIGrid1.Rows[key].Cells["Percent"], FormattingValuesUtilsForLive.Instance.FormatField("Percent", ConversionUtils.ToString((marketValue - costValue) / costValue * 100.0), quoteSymbol));
						// A price equal to or below the previous one counts as down and gets the
						// down highlight colors.
						bool isPriceUp = newLastPrice > previousLastPrice;
						this.UpdatePriceHighlightColor(key, "LastPrice", isPriceUp);
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lockObject);
				}
			}
		}

		private void ChangeCellValue(iGCell cell, object newValue)
		{
			object value = cell.Value;
			cell.Value = newValue;
			this.gridSorter.CellValueChanged(cell, value);
		}

		private void UpdatePriceHighlightColor(string rowKey, string colKey, bool isUpTrade)
		{
			// Nothing is highlighted when highlighting is off in the grid color settings, or when
			// the column key is not in the grid.
			if (!ApplicationStateService.Instance.ApplicationProperties.GridColors.IsHighlightEnabled)
			{
				return;
			}
			if (!this.CustomIGrid1.Cols.KeyExists(colKey))
			{
				return;
			}
			Color highlightUp_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_BackColor;
			Color highlightUp_FontColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_FontColor;
			if (!isUpTrade)
			{
				highlightUp_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_BackColor;
				highlightUp_FontColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_FontColor;
			}
			// The cell is colored right away and then registered with HighlightService under this
			// grid's hash code. The service later calls OnFinishFadeCell with the cells whose
			// highlight has run out.
			this.OnFadeCell(rowKey, colKey, highlightUp_BackColor, highlightUp_FontColor);
			HighlightService.GetInstance.Highlight(ConversionUtils.ToString(this.CustomIGrid1.GetHashCode()), rowKey, colKey, new HighlightService.FinishFadeCellDelegate(this.OnFinishFadeCell));
		}

		[SuppressMessage("DocumentationTextSpellChecker", "S101:SpellCheck", Justification = "<Pending>")]
		private void OnFadeCell(string rowKey, string colKey, Color backColor, Color foreColor)
		{
			iGCell iGCell = this.CustomIGrid1.Cells[rowKey, colKey];
			// The "Highlighted" marker makes Grid_CellDynamicFormatting skip this cell, so the
			// colors set here stay visible until the fade finishes.
			iGCell.AuxValue = "Highlighted";
			iGCell.BackColor = backColor;
			iGCell.ForeColor = foreColor;
		}

		[SuppressMessage("DocumentationTextSpellChecker", "S101:SpellCheck", Justification = "<Pending>")]
		private void OnFinishFadeCell(List<HighlightInfo> highlights)
		{
			using (List<HighlightInfo>.Enumerator enumerator = highlights.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					HighlightInfo highlightInfo = enumerator.Current;
					// Rows can be cleared while a highlight runs, so only cells whose row and
					// column still exist are marked. "Faded" lets dynamic formatting color the
					// cell normally again.
					if (this.CustomIGrid1.Rows.KeyExists(highlightInfo.RowKey) && this.CustomIGrid1.Cols.KeyExists(highlightInfo.ColKey))
					{
						this.CustomIGrid1.Cells[highlightInfo.RowKey, highlightInfo.ColKey].AuxValue = "Faded";
					}
				}
			}
		}

		private void Grid_CellMouseDown(object sender, iGCellMouseDownEventArgs e)
		{
			iGCell iGCell = this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			if (!(iGCell.ColKey == "Status") || iGCell.RowIndex >= this.CustomIGrid1.Rows.Count)
			{
				return;
			}
			if (string.IsNullOrEmpty(ConversionUtils.ToString(iGCell.AuxValue)))
			{
				return;
			}
			LorriLixPositionInfo lorriLixPositionInfo = (LorriLixPositionInfo)iGCell.Row.Tag;
			if (lorriLixPositionInfo == null)
			{
				return;
			}
			if (!this.gridButtons.ContainsKey(iGCell.RowKey + " - " + iGCell.ColKey))
			{
				return;
			}
			UnAuthorizedFeatureReason unAuthorizedReason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedReason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, this, unAuthorizedReason, BrokersController.TraderAuthorizedMarketAbrv);
				return;
			}
			TickerChartLive_Properties.LorriLixOrderRequestInfo lorriLixOrderRequestInfo = LorriLixService.Instance.CreateNewOrderFromPosition(lorriLixPositionInfo);
			if (lorriLixOrderRequestInfo == null)
			{
				return;
			}
			LorriLixService.Instance.OpenBuySellScreen(this, lorriLixOrderRequestInfo.PortfolioNumber, lorriLixOrderRequestInfo, null);
		}

		private void Grid_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
			{
				// Moving the selection with the arrow keys reports the row change the same way a
				// mouse click does.
				this.ChangedRow();
			}
		}

		[SuppressMessage("DocumentationTextSpellChecker", "S101:SpellCheck", Justification = "<Pending>")]
		private void Grid_MouseDown(object sender, MouseEventArgs e)
		{
			// Only left clicks on a cell of a grid that has rows count. When no row lies under the
			// mouse's Y position, the selection is cleared before the row change is reported.
			if (this.CustomIGrid1.Cells.FromPoint(e.X, e.Y) == null)
			{
				return;
			}
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			if (this.CustomIGrid1.Rows.Count <= 0)
			{
				return;
			}
			iGRowCollection rows = this.CustomIGrid1.Rows;
			Point mouseLocation = this.CustomIGrid1.MouseLocation;
			if (rows.FromY(mouseLocation.Y) == null)
			{
				this.CustomIGrid1.PerformAction(iGActions.ClearSelection);
			}
			this.ChangedRow();
		}

		[SuppressMessage("DocumentationTextSpellChecker", "S101:SpellCheck", Justification = "<Pending>")]
		private void Grid_CellDoubleClick(object sender, iGCellDoubleClickEventArgs e)
		{
			iGCell iGCell = this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			if (iGCell == null)
			{
				return;
			}
			if (iGCell.ColKey == "Status")
			{
				return;
			}
			LorriLixPositionInfo lorriLixPositionInfo = (LorriLixPositionInfo)iGCell.Row.Tag;
			if (lorriLixPositionInfo == null)
			{
				return;
			}
			TickerChartLive_Properties.LorriLixOrderRequestInfo lorriLixOrderRequestInfo = LorriLixService.Instance.CreateNewOrderFromPosition(lorriLixPositionInfo);
			if (lorriLixOrderRequestInfo == null)
			{
				return;
			}
			UnAuthorizedFeatureReason unAuthorizedReason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedReason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, this, unAuthorizedReason, BrokersController.TraderAuthorizedMarketAbrv);
				return;
			}
			LorriLixService.Instance.OpenBuySellScreen(this, lorriLixOrderRequestInfo.PortfolioNumber, lorriLixOrderRequestInfo, null);
		}

		[SuppressMessage("DocumentationTextSpellChecker", "S101:SpellCheck", Justification = "<Pending>")]
		private void Grid_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
		{
			iGCell iGCell = this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			// Highlighted cells keep the colors that OnFadeCell set.
			if (iGCell.AuxValue != null && iGCell.AuxValue is string && ConversionUtils.ToString(iGCell.AuxValue) == "Highlighted")
			{
				return;
			}
			// Stripes are counted from the bottom. With 5 rows, row 0 gets 5 (odd, Color2) and row
			// 1 gets 4 (even, Color1).
			int stripeIndex = this.CustomIGrid1.Rows.Count - e.RowIndex;
			e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
			e.BackColor = ((stripeIndex % 2 != 0) ? ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2 : ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1);
			// The Status cell keeps only the default stripe colors. Its button draws its own
			// colors.
			if (iGCell.ColKey == "Status")
			{
				return;
			}
			// A color saved per column in the screen's settings wins. Otherwise the column's theme
			// color picks one of the default, up, down or price color sets, and any other theme
			// value leaves the default stripes set above.
			TickerChartLive_Properties.clsMarketWatchColumnColor clsMarketWatchColumnColor = this.properties.ColumnsSettings.ColumnDefaults(iGCell.ColKey);
			if (clsMarketWatchColumnColor == null)
			{
				ColumnColor themeColor = LorriLixAvailableColumns.Instance.GetColumnInfo(iGCell.ColKey, true).ThemeColor;
				switch (themeColor)
				{
				case ColumnColor.DefaultColor:
					clsMarketWatchColumnColor = new TickerChartLive_Properties.clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
					break;
				case ColumnColor.UpColor:
					clsMarketWatchColumnColor = new TickerChartLive_Properties.clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
					break;
				case ColumnColor.DownColor:
					clsMarketWatchColumnColor = new TickerChartLive_Properties.clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
					break;
				default:
					if (themeColor == ColumnColor.PriceColor)
					{
						clsMarketWatchColumnColor = new TickerChartLive_Properties.clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
					}
					break;
				}
			}
			if (clsMarketWatchColumnColor == null)
			{
				return;
			}
			e.ForeColor = ((stripeIndex % 2 != 0) ? clsMarketWatchColumnColor.Odd_ForeColor : clsMarketWatchColumnColor.Even_ForeColor);
			e.BackColor = ((stripeIndex % 2 != 0) ? clsMarketWatchColumnColor.Odd_BackColor : clsMarketWatchColumnColor.Even_BackColor);
			// UnRealized and Percent then override only the fore color with the price up or down
			// color according to the sign of the value. A zero value keeps the column color.
			if (iGCell.ColKey == "UnRealized" || iGCell.ColKey == "Percent")
			{
				if (iGCell.Value == null)
				{
					return;
				}
				double cellValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(iGCell.Value));
				if (cellValue > 0.0)
				{
					e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
					return;
				}
				if (cellValue < 0.0)
				{
					e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
				}
			}
		}

		private void Grid_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
		{
			iGCell iGCell = this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			// Leaving a Status cell clears the hover state of every button and repaints the grid.
			if (!(iGCell.ColKey == "Status") || iGCell.RowIndex >= this.CustomIGrid1.Rows.Count)
			{
				return;
			}
			foreach (CustomGridButton customGridButton in this.gridButtons.Values)
			{
				customGridButton.IsMouseHover = false;
			}
			this.CustomIGrid1.Refresh();
		}

		private void Grid_CellMouseEnter(object sender, iGCellMouseEnterLeaveEventArgs e)
		{
			iGCell iGCell = this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			if (!(iGCell.ColKey == "Status") || iGCell.RowIndex >= this.CustomIGrid1.Rows.Count)
			{
				return;
			}
			foreach (CustomGridButton customGridButton in this.gridButtons.Values)
			{
				// Every button receives the entered cell's row key, and the grid is repainted so
				// the hover colors show.
				customGridButton.SetMouseHover(iGCell.RowKey);
			}
			this.CustomIGrid1.Refresh();
		}

		private void Grid_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
		{
			iGCell iGCell = this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			if (!(iGCell.ColKey == "Status") || iGCell.RowIndex >= this.CustomIGrid1.Rows.Count)
			{
				return;
			}
			if ((LorriLixPositionInfo)iGCell.Row.Tag == null)
			{
				return;
			}
			if (!this.gridButtons.ContainsKey(iGCell.RowKey + " - " + iGCell.ColKey))
			{
				return;
			}
			CustomGridButton customGridButton = this.gridButtons[iGCell.RowKey + " - " + iGCell.ColKey];
			customGridButton.ClientRectangle = e.Bounds;
			customGridButton.Text = TcTextTranslation.ArabizingFormText("Sell", 11);
			customGridButton.BackColor = Main.CurrentTheme.LorriLix_MyPortfolio_Options_BackColor;
			customGridButton.BackColorOnMouseHover = Main.CurrentTheme.LorriLix_MyPortfolio_Options_MouseOver_BackColor;
			customGridButton.ForeColor = Main.CurrentTheme.LorriLix_MyPortfolio_Options_MouseOver_ForeColor;
			customGridButton.ForeColorOnMouseHover = Main.CurrentTheme.LorriLix_MyPortfolio_Options_MouseOver_ForeColor;
			customGridButton.BorderColor = Main.CurrentTheme.LorriLix_MyPortfolio_Options_BackColor;
			customGridButton.BorderColorOnMouseHover = Main.CurrentTheme.LorriLix_MyPortfolio_Options_MouseOver_BackColor;
			customGridButton.DrawBorder = true;
			customGridButton.DrawMe(e.Graphics);
		}

		private void Grid_AfterContentsSorted(object sender, EventArgs e)
		{
			if (this.CustomIGrid1.Rows.Count > 0)
			{
				// After any sort, the view scrolls back to the first row.
				this.CustomIGrid1.Rows[0].EnsureVisible();
			}
		}

		private void Grid_ColHdrClick(object sender, iGColHdrClickEventArgs e)
		{
			// Clicking the header of the column already sorted descending flags a reset. The sort
			// that follows then becomes a return to the unsorted order instead of a switch back to
			// ascending.
			if (this.CustomIGrid1.SortObject.Count > 0 && this.CustomIGrid1.SortObject[0].ColIndex == e.ColIndex && this.CustomIGrid1.SortObject[0].SortOrder == iGSortOrder.Descending)
			{
				this.resetSortRequested = true;
			}
		}

		private void Grid_BeforeContentsSorted(object sender, EventArgs e)
		{
			if (!this.resetSortRequested)
			{
				return;
			}
			// The flag is cleared before the rebuild so the Sort call inside
			// PublishBulkRealTimeData does not trigger another reset. Rows are then rebuilt from
			// positions in their fetched order.
			this.resetSortRequested = false;
			this.CustomIGrid1.SortObject.Clear();
			this.CustomIGrid1.Rows.Clear();
			this.gridButtons.Clear();
			this.PublishBulkRealTimeData(this.positions);
		}

		private void Grid_CustomSort(object sender, iGCustomSortEventArgs e)
		{
			string key = this.CustomIGrid1.Cols[e.ColIndex].Key;
			iGSortObject sortObject = this.CustomIGrid1.SortObject;
			ColumnValueType columnValueType = ColumnValueType.NumberValue;
			if (key == "CompanyName")
			{
				columnValueType = ColumnValueType.StringValue;
			}
			switch (columnValueType)
			{
			case ColumnValueType.NumberValue:
			{
				string valueText1 = ConversionUtils.ToString(e.Value1);
				string valueText2 = ConversionUtils.ToString(e.Value2);
				valueText1 = valueText1.Replace("%", "");
				valueText2 = valueText2.Replace("%", "");
				double value1 = 0.0;
				double value2 = 0.0;
				// Non-numeric text such as the "-" placeholder becomes double.MaxValue when
				// sorting ascending and double.MinValue when sorting descending. For example,
				// ascending "5" against "-" compares 5 with MaxValue and gives -1.
				if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
				{
					value1 = ((!ConversionUtils.IsNumeric(valueText1)) ? double.MaxValue : ConversionUtils.ToDouble_WithHandlingSpecificValues(valueText1));
					value2 = ((!ConversionUtils.IsNumeric(valueText2)) ? double.MaxValue : ConversionUtils.ToDouble_WithHandlingSpecificValues(valueText2));
				}
				else
				{
					value1 = ((!ConversionUtils.IsNumeric(valueText1)) ? double.MinValue : ConversionUtils.ToDouble_WithHandlingSpecificValues(valueText1));
					value2 = ((!ConversionUtils.IsNumeric(valueText2)) ? double.MinValue : ConversionUtils.ToDouble_WithHandlingSpecificValues(valueText2));
				}
				e.Result = value1.CompareTo(value2);
				return;
			}
			case ColumnValueType.StringValue:
				// Blank or null names compare equal to each other. Against a non-blank name, a
				// blank one gives 1 when ascending and -1 when descending, and two non-blank names
				// compare case-insensitively with the invariant culture.
				if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
				{
					if (e.Value1 == null || Microsoft.VisualBasic.Strings.Trim(ConversionUtils.ToString(e.Value1)) == "")
					{
						if (e.Value2 == null || Microsoft.VisualBasic.Strings.Trim(ConversionUtils.ToString(e.Value2)) == "")
						{
							e.Result = 0;
							return;
						}
					}
					if (e.Value1 == null || Microsoft.VisualBasic.Strings.Trim(ConversionUtils.ToString(e.Value1)) == "")
					{
						e.Result = 1;
						return;
					}
					if (e.Value2 == null || Microsoft.VisualBasic.Strings.Trim(ConversionUtils.ToString(e.Value2)) == "")
					{
						e.Result = -1;
						return;
					}
					e.Result = string.Compare(ConversionUtils.ToString(e.Value1), ConversionUtils.ToString(e.Value2), StringComparison.InvariantCultureIgnoreCase);
					return;
				}
				else
				{
					if (e.Value1 == null || Microsoft.VisualBasic.Strings.Trim(ConversionUtils.ToString(e.Value1)) == "")
					{
						if (e.Value2 == null || Microsoft.VisualBasic.Strings.Trim(ConversionUtils.ToString(e.Value2)) == "")
						{
							e.Result = 0;
							return;
						}
					}
					if (e.Value1 == null || Microsoft.VisualBasic.Strings.Trim(ConversionUtils.ToString(e.Value1)) == "")
					{
						e.Result = -1;
						return;
					}
					if (e.Value2 == null || Microsoft.VisualBasic.Strings.Trim(ConversionUtils.ToString(e.Value2)) == "")
					{
						e.Result = 1;
						return;
					}
					e.Result = string.Compare(ConversionUtils.ToString(e.Value1), ConversionUtils.ToString(e.Value2), StringComparison.InvariantCultureIgnoreCase);
					return;
				}
			case ColumnValueType.DateValue:
				if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
				{
					DateTime dateTime = DateTime.MaxValue;
					DateTime dateTime2 = DateTime.MaxValue;
					DateTime dateTime3;
					if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out dateTime3))
					{
						dateTime = dateTime3;
					}
					DateTime dateTime4;
					if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out dateTime4))
					{
						dateTime2 = dateTime4;
					}
					e.Result = dateTime.CompareTo(dateTime2);
					return;
				}
				DateTime dateTime5 = DateTime.MinValue;
				DateTime dateTime6 = DateTime.MinValue;
				DateTime dateTime7;
				if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out dateTime7))
				{
					dateTime5 = dateTime7;
				}
				DateTime dateTime8;
				if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out dateTime8))
				{
					dateTime6 = dateTime8;
				}
				e.Result = dateTime5.CompareTo(dateTime6);
				return;
			default:
				return;
			}
		}

		private void LorriLixMyPortfolioScreen_Load(object sender, EventArgs e)
		{
			// Reloading on Load fetches positions once the window is shown, and applies the
			// portfolio that SetProperties or FillPortfolios stored.
			this.RefreshPortfolios();
			if (this.properties.ShowColumnsSummary != this.contextMenuSymbol_ColumnsSummary.Checked)
			{
				this.gridContainer.ChangeColumnsSummaryVisibility();
			}
			this.gridContainer.ColumnsSummary.Properties = this.properties.ColumnsSummaryProperties;
		}

		private void LorriLixMyPortfolioScreen_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The screen's current state is saved as the default that new screens of this type
			// read in the constructor.
			TickerChartLive_Properties.clsProperties properties = this.GetProperties();
			TickerChartLive_Properties.clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
			this.properties.SetNeedSerializeDefaultProperties(true);
		}

		private void LorriLixMyPortfolioScreen_Disposed(object sender, EventArgs e)
		{
			// Unregistering here balances the registration in the constructor, so the quote
			// service stops pushing updates to a disposed screen.
			QuotesTopicService.Instance.UnRegisterSubscriber(this);
		}

		public void PrintScreen()
		{
			this.PrintWindow();
		}

		public override void PrintWindow()
		{
			// Printing and print preview both set the HTML printing style before handing the grid
			// to the print manager.
			this.printManager.PrintingStyle = iGPrintingStyle.Html;
			this.printManager.Print(this.CustomIGrid1);
		}

		public void PrintPreviewScreen()
		{
			this.PrintPreviewWindow();
		}

		public override void PrintPreviewWindow()
		{
			this.printManager.PrintingStyle = iGPrintingStyle.Html;
			this.printManager.PrintPreview(this.CustomIGrid1);
		}

		public void UpdateAutoLinkScreen(string symbol)
		{
		}

		public void Reset()
		{
			this.gridContainer.Reset();
		}

		public void OnMarketOpenReset(string marketAbrv)
		{
		}

		public void NotesUpdated(string symbol)
		{
		}

		public string GetActiveSymbol()
		{
			// Returns the symbol of the first selected row, or null when there are no rows, no
			// selection or no position on that row.
			if (this.CustomIGrid1.Rows.Count == 0)
			{
				return null;
			}
			if (this.CustomIGrid1.SelectedRows.Count == 0)
			{
				return null;
			}
			LorriLixPositionInfo lorriLixPositionInfo = (LorriLixPositionInfo)this.CustomIGrid1.SelectedRows[0].Tag;
			if (lorriLixPositionInfo == null)
			{
				return null;
			}
			return lorriLixPositionInfo.Symbol;
		}

		public void HandlePositionsRefreshed(LorriLixResponse response, bool showMessageToUser)
		{
			LorriLixService.Instance.ValidateResponse(response, this, showMessageToUser);
			this.FillPortfolios();
			this.RefreshPortfolios();
		}

		public void HandleSessionExpired()
		{
			// The grid is emptied and positions is set to an empty list, so a later sort reset
			// rebuilds nothing from stale data. The loading panel is hidden because no refresh
			// result will come.
			this.CustomIGrid1.Rows.Clear();
			this.gridButtons.Clear();
			this.positions = new List<LorriLixPositionInfo>();
			this.loadingPanel.HideLoadingImage();
		}

		private void RefreshPortfolios()
		{
			// Reloads the stored portfolio id, "-1" meaning all portfolios.
			this.SetPortfolio(this.properties.PortfolioId);
		}

		private void BuildContextMenuColumn()
		{
			this.contextMenuColumn = new InternalFlatContextMenu();
			this.contextMenuColumn.Opening += this.ContextMenuColumn_Opening;
			this.contextMenuColumn_AutoResize = this.contextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Automatically Resize All Columns", 66), Main.CurrentTheme.MarketWatch_ContextMenu_ColumnsAutoResize, null, new EventHandler(this.ColumnsAutoReSize_Click));
			this.contextMenuColumn_EditColumns = this.contextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Edit Columns", 35), Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, new EventHandler(this.EditColumns_Click));
			this.contextMenuColumn_EditColumns_Separator = this.contextMenuColumn.AddSeparator();
			this.contextMenuColumn_FreezeColumn = this.contextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Freeze Column", 37), Main.CurrentTheme.MarketWatch_ContextMenu_FreezeColumnImage, null, new EventHandler(this.FreezeColumnItem_Click));
			this.contextMenuColumn_GridColors = this.contextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Grid Colors...", 60), Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage, null, new EventHandler(this.GridColorsItem_Click));
			this.contextMenuColumn_RemoveColumn_Separator = this.contextMenuColumn.AddSeparator();
			this.contextMenuColumn_RemoveColumn = this.contextMenuColumn.AddMenuItem(TcTextTranslation.ArabizingFormText("Remove Column", 82), Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null, new EventHandler(this.RemoveColumnItem_Click));
		}

		private void ContextMenuColumn_Opening(object sender, CancelEventArgs e)
		{
			// The menu is cancelled when the current column index lies past the last column.
			if (this.CustomIGrid1.CurColIndex >= this.CustomIGrid1.Cols.Count)
			{
				e.Cancel = true;
				return;
			}
			string key = this.CustomIGrid1.Cols[this.CustomIGrid1.CurColIndex].Key;
			if (key == null)
			{
				e.Cancel = true;
			}
			this.contextMenuColumn_RemoveColumn_Separator.Visible = true;
			this.contextMenuColumn_RemoveColumn.Visible = true;
			// The Status column cannot be removed, so its Remove item and separator are hidden.
			if (key == "Status")
			{
				this.contextMenuColumn_RemoveColumn_Separator.Visible = false;
				this.contextMenuColumn_RemoveColumn.Visible = false;
			}
		}

		private void ColumnsAutoReSize_Click(object sender, EventArgs e)
		{
			this.CustomIGrid1.Cols.AutoWidth();
		}

		private void EditColumns_Click(object sender, EventArgs eventArgs)
		{
			this.OpenPropertiesScreen("Columns", 0, null);
		}

		public void GridColorsItem_Click(object sender, EventArgs e)
		{
			TcAppSharedMethods.OpenGridColorsPropertiesScreen();
		}

		private void FreezeColumnItem_Click(object sender, EventArgs e)
		{
			iGCol contextMenuColumn = this.GetContextMenuColumn();
			if (contextMenuColumn == null)
			{
				return;
			}
			// Freezes every column up to and including the clicked one. A column at order 2 gives
			// a frozen count of 3, covering orders 0 to 2.
			this.properties.FreezeColumnIndex = contextMenuColumn.Order + 1;
			this.CustomIGrid1.FrozenArea.ColCount = this.properties.FreezeColumnIndex;
		}

		private iGCol GetContextMenuColumn()
		{
			// A header cell under the mouse gives the column key first. A data cell under the
			// mouse, when found, takes its place.
			string columnKey = null;
			Point location = this.CustomIGrid1.MouseLocation;
			if (this.CustomIGrid1.Header.Cells.FromPoint(location.X, location.Y) != null)
			{
				columnKey = this.CustomIGrid1.Header.Cells.FromPoint(location.X, location.Y).ColKey;
			}
			if (this.CustomIGrid1.Cells.FromPoint(location.X, location.Y) != null)
			{
				columnKey = this.CustomIGrid1.Cells.FromPoint(location.X, location.Y).ColKey;
			}
			if (columnKey == null)
			{
				return null;
			}
			if (this.CustomIGrid1.Cols.KeyExists(columnKey))
			{
				return this.CustomIGrid1.Cols[columnKey];
			}
			return null;
		}

		private void RemoveColumnItem_Click(object sender, EventArgs e)
		{
			if (this.CustomIGrid1.Cols[this.CustomIGrid1.CurColIndex].Key == null)
			{
				return;
			}
			// Removing only hides the column, and the freeze is reset to 0 so no frozen area spans
			// a hidden column.
			this.CustomIGrid1.Cols[this.CustomIGrid1.CurColIndex].Visible = false;
			this.properties.FreezeColumnIndex = 0;
			this.CustomIGrid1.FrozenArea.ColCount = this.properties.FreezeColumnIndex;
		}

		private void OpenPropertiesScreen(string selectedTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
		{
			// Visible columns are synced from the grid first so the dialog shows the current
			// order. The dialog gets a clone, so cancelling leaves the screen's settings
			// unchanged.
			this.properties.VisibleColumns = this.GetPropertiesVisibleColumns();
			LorriLixMyPortfolioPropertiesDialog lorriLixMyPortfolioPropertiesDialog = new LorriLixMyPortfolioPropertiesDialog((TickerChartLive_Properties.clsLorriLixMyPortfolioProperties)TickerChartLive_Properties.clsPropertiesReadWrite.CloneProperties(this.properties));
			if (!string.IsNullOrEmpty(selectedTab))
			{
				lorriLixMyPortfolioPropertiesDialog.CurrentTab = selectedTab;
			}
			// Only the summary tab gets the summary row and column to select.
			if (selectedTab == "Columns_Summary")
			{
				lorriLixMyPortfolioPropertiesDialog.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
				lorriLixMyPortfolioPropertiesDialog.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
			}
			if (lorriLixMyPortfolioPropertiesDialog.ShowDialog(this) == DialogResult.OK)
			{
				TickerChartLive_Properties.clsLorriLixMyPortfolioProperties properties = lorriLixMyPortfolioPropertiesDialog.Properties;
				// An OK result is applied through LoadDefault, which updates the column
				// visibility, colors and summary settings.
				this.LoadDefault(properties);
			}
		}

		[SuppressMessage("DocumentationTextSpellChecker", "S101:SpellCheck", Justification = "<Pending>")]
		private string[] GetPropertiesVisibleColumns()
		{
			// Two passes are needed. The first counts the visible non-Status columns to size the
			// array, and the second fills it in display order through FromOrder, so the saved list
			// keeps the order the user arranged.
			int visibleCount = 0;
			for (int i = 0; i < this.CustomIGrid1.Cols.Count; i++)
			{
				if (this.CustomIGrid1.Cols[i].Visible && this.CustomIGrid1.Cols[i].Key != "Status")
				{
					visibleCount++;
				}
			}
			string[] visibleColumns = new string[visibleCount];
			int nextIndex = 0;
			for (int j = 0; j < this.CustomIGrid1.Cols.Count; j++)
			{
				iGCol iGCol = this.CustomIGrid1.Cols.FromOrder(j);
				if (iGCol.Visible && iGCol.Key != "Status")
				{
					visibleColumns[nextIndex] = iGCol.Key;
					nextIndex++;
				}
			}
			return visibleColumns;
		}

		[SuppressMessage("DocumentationTextSpellChecker", "S101:SpellCheck", Justification = "<Pending>")]
		private void BuildContextMenuSymbol()
		{
			// Items are added in the order the menu shows them. ContextMenuSymbolOpening later
			// shows or hides them by where the user clicked.
			this.contextMenuSymbol = new ContextMenuSymbolControl(175, this);
			this.contextMenuSymbol.Opening += this.ContextMenuSymbolOpening;
			this.CustomIGrid1.ContextMenuStrip = this.contextMenuSymbol;
			this.contextMenuSymbol.AddItem_CompanyNameItem();
			this.contextMenuSymbol_Sell = new FlatContextMenuSubItem();
			this.contextMenuSymbol_Sell.ItemText = TcTextTranslation.ArabizingFormText("Sell", 11);
			this.contextMenuSymbol_Sell.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			this.contextMenuSymbol_Sell.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
			this.contextMenuSymbol_Sell.TextFont = Main.CurrentTheme.NormalFont;
			this.contextMenuSymbol_Sell.ItemImage = Main.CurrentTheme.LorriLix_Trade_Sell;
			this.contextMenuSymbol_Sell.FeatureType = FeatureType.TradingBuySellStock;
			this.contextMenuSymbol_Sell.Click += this.ContextMenuSymbol_Sell_Click;
			this.contextMenuSymbol.MenuItems.Add(this.contextMenuSymbol_Sell);
			this.contextMenuSymbol_Sell_Separator = this.contextMenuSymbol.AddSeparator();
			this.contextMenuSymbol.AddItem_OpenInScreenItem();
			this.contextMenuSymbol.AddItem_ExportTo(false, true);
			this.contextMenuSymbol_EditColumns = this.contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Edit Columns", 30), Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, new EventHandler(this.EditColumns_Click));
			this.contextMenuSymbol_EditColumns_Separator = this.contextMenuSymbol.AddSeparator();
			this.contextMenuSymbol_GridColors = this.contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Grid Colors...", 60), Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage, null, new EventHandler(this.GridColorsItem_Click));
			this.contextMenuSymbol_GridColors_Separator = this.contextMenuSymbol.AddSeparator();
			this.contextMenuSymbol_ColumnsSummary = this.contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Columns Summary", 0), Main.CurrentTheme.Columns_Summary_Icon, null, new EventHandler(this.ContextMenuSymbol_ColumnsSummary_Click));
			this.contextMenuSymbol_ColumnsSummary_Separator = this.contextMenuSymbol.AddSeparator();
			this.contextMenuSymbol_Properties = this.contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Properties", 12), Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, new EventHandler(this.Properties_Click));
		}

		[SuppressMessage("DocumentationTextSpellChecker", "S101:SpellCheck", Justification = "<Pending>")]
		private void ContextMenuSymbolOpening(object sender, CancelEventArgs cancelEventArgs)
		{
			// A right click on the header row opens the column menu instead of this one.
			iGHdrRowCollection header = this.CustomIGrid1.Header.Rows;
			Point mouseLocation = this.CustomIGrid1.MouseLocation;
			if (header.FromY(mouseLocation.Y) != null)
			{
				cancelEventArgs.Cancel = true;
				this.contextMenuColumn.Show(this.CustomIGrid1, this.CustomIGrid1.MouseLocation);
				return;
			}
			if (this.CustomIGrid1.Rows.Count == 0)
			{
				cancelEventArgs.Cancel = true;
				return;
			}
			// Every optional item is hidden first, so each case below shows only its own set.
			this.contextMenuSymbol_Sell.Visible = false;
			this.contextMenuSymbol_Sell_Separator.Visible = false;
			this.contextMenuSymbol.ContextMenuSymbol_OpenScreen.Visible = false;
			this.contextMenuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible = false;
			this.contextMenuSymbol_EditColumns.Visible = false;
			this.contextMenuSymbol_EditColumns_Separator.Visible = false;
			this.contextMenuSymbol.ContextMenuSymbol_ExportTo.Visible = false;
			this.contextMenuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = false;
			this.contextMenuSymbol_GridColors.Visible = false;
			this.contextMenuSymbol_GridColors_Separator.Visible = false;
			this.contextMenuSymbol_ColumnsSummary.Visible = false;
			this.contextMenuSymbol_ColumnsSummary_Separator.Visible = false;
			this.contextMenuSymbol_Properties.Visible = false;
			iGCol iGCol = this.CustomIGrid1.Cols.FromX(mouseLocation.X);
			iGRow iGRow = this.CustomIGrid1.Rows.FromY(mouseLocation.Y);
			// A click outside the data cells shows only the layout items, such as Edit Columns,
			// Grid Colors, Columns Summary and Properties.
			if (iGCol == null || iGRow == null || this.CustomIGrid1.Rows.Count == 0)
			{
				this.contextMenuSymbol_EditColumns.Visible = true;
				this.contextMenuSymbol_GridColors.Visible = true;
				this.contextMenuSymbol_GridColors_Separator.Visible = true;
				this.contextMenuSymbol_ColumnsSummary.Visible = true;
				this.contextMenuSymbol_ColumnsSummary_Separator.Visible = true;
				this.contextMenuSymbol_Properties.Visible = true;
				return;
			}
			// The Status column has its own button, so no menu opens there.
			if (iGCol.Key == "Status")
			{
				cancelEventArgs.Cancel = true;
				return;
			}
			// With more than one row selected, the menu drops the single-symbol items Sell and
			// Open In Screen.
			if (this.CustomIGrid1.SelectedRows != null && this.CustomIGrid1.SelectedRows.Count > 1)
			{
				this.contextMenuSymbol_EditColumns.Visible = true;
				this.contextMenuSymbol_EditColumns_Separator.Visible = true;
				this.contextMenuSymbol.ContextMenuSymbol_ExportTo.Visible = true;
				this.contextMenuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = true;
				this.contextMenuSymbol_GridColors.Visible = true;
				this.contextMenuSymbol_GridColors_Separator.Visible = true;
				this.contextMenuSymbol_ColumnsSummary.Visible = true;
				this.contextMenuSymbol_ColumnsSummary_Separator.Visible = true;
				this.contextMenuSymbol_Properties.Visible = true;
				return;
			}
			this.contextMenuSymbol_Sell.Visible = true;
			this.contextMenuSymbol_Sell_Separator.Visible = true;
			this.contextMenuSymbol.ContextMenuSymbol_OpenScreen.Visible = true;
			this.contextMenuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible = true;
			this.contextMenuSymbol_EditColumns.Visible = true;
			this.contextMenuSymbol_EditColumns_Separator.Visible = true;
			this.contextMenuSymbol.ContextMenuSymbol_ExportTo.Visible = true;
			this.contextMenuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = true;
			this.contextMenuSymbol_GridColors.Visible = true;
			this.contextMenuSymbol_GridColors_Separator.Visible = true;
			this.contextMenuSymbol_ColumnsSummary.Visible = true;
			this.contextMenuSymbol_ColumnsSummary_Separator.Visible = true;
			this.contextMenuSymbol_Properties.Visible = true;
			// A single row gets the full menu. It is still cancelled when the row's symbol is
			// unknown to the market data.
			LorriLixPositionInfo lorriLixPositionInfo = (LorriLixPositionInfo)iGRow.Tag;
			if (lorriLixPositionInfo == null)
			{
				cancelEventArgs.Cancel = true;
			}
			if (MarketsInfoService.Instance.GetCompanyInfo(lorriLixPositionInfo.Symbol) == null)
			{
				cancelEventArgs.Cancel = true;
			}
		}

		private void ContextMenuSymbol_ColumnsSummary_Click(object sender, EventArgs e)
		{
			this.gridContainer.ChangeColumnsSummaryVisibility();
		}

		public void ContextMenuSymbol_Sell_Click(object sender, EventArgs e)
		{
			try
			{
				UnAuthorizedFeatureReason unAuthorizedFeatureReason;
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedFeatureReason))
				{
					FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, this, unAuthorizedFeatureReason, BrokersController.TraderAuthorizedMarketAbrv);
				}
				else if (!LorriLixService.Instance.IsLoggedIn())
				{
					LorriLixService.Instance.Login();
				}
				else
				{
					LorriLixPositionInfo lorriLixPositionInfo = (LorriLixPositionInfo)this.CustomIGrid1.Rows.FromY(this.CustomIGrid1.MouseLocation.Y).Tag;
					if (lorriLixPositionInfo != null)
					{
						if (!string.IsNullOrEmpty(lorriLixPositionInfo.Symbol))
						{
							if (lorriLixPositionInfo != null)
							{
								TickerChartLive_Properties.LorriLixOrderRequestInfo lorriLixOrderRequestInfo = LorriLixService.Instance.CreateNewOrderFromPosition(lorriLixPositionInfo);
								if (lorriLixOrderRequestInfo != null)
								{
									LorriLixService.Instance.OpenBuySellScreen(this, lorriLixOrderRequestInfo.PortfolioNumber, lorriLixOrderRequestInfo, null);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void Properties_Click(object sender, EventArgs e)
		{
			this.OpenPropertiesScreen(null, 0, null);
		}

		public AutoLinkColor GetAutoLinkColor()
		{
			// Auto-link is always reported as disabled for this screen.
			return AutoLinkColor.Disabled;
		}

		public string GetCompanySymbol()
		{
			// Returns the symbol of the current row, not of the selection, or null when there is
			// no row or position.
			if (this.CustomIGrid1.Rows.Count < 1)
			{
				return null;
			}
			if (this.CustomIGrid1.Rows[this.CustomIGrid1.CurRowIndex] == null)
			{
				return null;
			}
			LorriLixPositionInfo lorriLixPositionInfo = (LorriLixPositionInfo)this.CustomIGrid1.Rows[this.CustomIGrid1.CurRowIndex].Tag;
			if (lorriLixPositionInfo == null)
			{
				return null;
			}
			return lorriLixPositionInfo.Symbol;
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
			return this.CustomIGrid1;
		}

		public void SelectWatchlist(string watchlistID)
		{
		}

		public HashSet<string> QuoteSymbols()
		{
			// The subscribed symbols are the distinct non-empty symbols of the rows now in the
			// grid, so the set changes whenever the rows are rebuilt.
			HashSet<string> hashSet = new HashSet<string>();
			foreach (iGRow iGRow in this.CustomIGrid1.Rows)
			{
				LorriLixPositionInfo lorriLixPositionInfo = (LorriLixPositionInfo)iGRow.Tag;
				if (lorriLixPositionInfo != null && !string.IsNullOrEmpty(lorriLixPositionInfo.Symbol))
				{
					hashSet.Add(lorriLixPositionInfo.Symbol);
				}
			}
			return hashSet;
		}

		public HashSet<string> QuoteRealTimeColumns()
		{
			// Every grid column except Status, Symbol and CompanyName is requested as a real-time
			// field, plus AskPriceTimeStr.
			HashSet<string> hashSet = new HashSet<string>();
			foreach (iGCol iGCol in this.CustomIGrid1.Cols)
			{
				if (!(iGCol.Key == "Status") && !(iGCol.Key == "Symbol") && !(iGCol.Key == "CompanyName"))
				{
					hashSet.Add(iGCol.Key);
				}
			}
			hashSet.Add("AskPriceTimeStr");
			return hashSet;
		}

		public string QuoteFilterID()
		{
			return "Positions";
		}

		public void PushQuoteUpdates(List<QuoteMessage> updates)
		{
			// Updates that arrive after disposal or before the window handle exists are dropped.
			if (base.IsDisposed || !base.IsHandleCreated)
			{
				return;
			}
			using (List<QuoteMessage>.Enumerator enumerator = updates.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					QuoteMessage update = enumerator.Current;
					// Updates without company info are skipped, since HandleQuoteMessage matches
					// rows through CompanyInfo.Symbol.
					if (update.CompanyInfo != null)
					{
						this.HandleQuoteMessage(update);
					}
				}
			}
		}

		public List<string> GetSelectedSymbols()
		{
			List<string> list = new List<string>();
			// Collects the non-empty symbols of all selected rows, in the order of the selection
			// collection.
			foreach (iGRow iGRow in this.CustomIGrid1.SelectedRows)
			{
				LorriLixPositionInfo lorriLixPositionInfo = (LorriLixPositionInfo)iGRow.Tag;
				if (lorriLixPositionInfo != null && !string.IsNullOrEmpty(lorriLixPositionInfo.Symbol))
				{
					list.Add(lorriLixPositionInfo.Symbol);
				}
			}
			return list;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			base.AutoScaleMode = AutoScaleMode.Font;
			this.Text = "LorriLixMyPortfolioScreen";
		}
	}
}
