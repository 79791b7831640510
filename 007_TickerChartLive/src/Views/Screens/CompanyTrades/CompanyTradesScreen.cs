/*
 * Shows the trades of one company in a docked grid and keeps them current. Choosing a symbol
 * through the search box, auto-link, a restored layout or a settings change runs UpdateChartData.
 * It clears the grid, refreshes the time-and-sale subscription and queues an asynchronous request
 * for one page of history, whose callback PublishBulkRealTimeData appends rows. Streamed trades
 * arrive through PushTimeAndSaleUpdates and are inserted at the top, and both paths go through
 * AddRecord, which skips any record Id already shown. Filters, the historical date and display
 * options all live in one shared clsCompanyTradeProperties object, which the panels, request
 * builder, subscription answers and properties dialog read and write.
 */
using Common;
using Common.AsyncWorker;
using Common.Market;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Menu.ContextMenu;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Watchlist;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dailogs.CompanyTrades;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.CompanyTrades;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Controls.ToolbarTools.Trades;
using TickerChartLive.Views.Controls.CompanySummary;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Services.TimeAndSale;

namespace TickerChartLive.Views.Screens.CompanyTrades
{
	public partial class CompanyTradesScreen : TCDockContent, IScreen, IContextMenuInfo, ITimeAndSaleSubscriber
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Page size sent with history requests for one market, and also the paging threshold in
		/// the scroll handler, where half of it is counted in rows.
		/// </summary>
		public static readonly int PAGE_SIZE = 1000;
		/// <summary>
		/// Changes only inside UpdateChartData, and only when the market service knows the symbol,
		/// so an unknown symbol leaves the previous value in place.
		/// </summary>
		private string currentSymbol = "";
		/// <summary>
		/// The single settings object for the screen. SetProperties replaces it, the filter,
		/// historical and menu handlers change it in place, and LoadHistoricalData,
		/// TimeAndSaleSymbols and TimeAndSaleAppliedFilterDetails read it.
		/// </summary>
		private clsCompanyTradeProperties companyTradeProperties;
		private FenvoVo.CustomControls.WarningMessageControl NotAuthorizedMessage1;
		private FenvoVo.AutoHideToolbar.CustomAutoHideToolbar CustomAutoHideToolbar1;
		private TradesFilterControl pnlTradesFilter;
		private TradesHistoricalControl pnlHistoricalTrades;
		private CompanySummaryBarControl cntrlCompanySummaryBar;
		private FenvoVo.CustomControls.NoteBarControl NoteBarCtrl;
		private CustomGridContainerControl cntrlCustomGridContainer;
		private FenvoVo.CustomControls.CustomLabel lblLoadingData;
		private FenvoVo.CustomControls.CustomLoadingPanel loadingPanel;
		/// <summary>
		/// Maps upper-case trade-state codes to translated text. The translated text is what lands
		/// in the ODDLOT cells, and cell formatting compares against the BUYERPROVIDED entry.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, string> tradeStates;
		private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem filterToolbarItem;
		private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem historicalTradesToolbarItem;
		public FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator _AutoCompleteSeprator = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator();
		public FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl _AutoCompleteTextBox;
		private Common.AsyncWorker.clsRequestInfo requestInfo;
		/// <summary>
		/// Id of the last record in the previous history page. It is sent as LastElementID for the
		/// next page and reset to null by ClearGrid, so the next request starts from the first
		/// page.
		/// </summary>
		private string lastElementId;
		/// <summary>
		/// Replaced by a new request object each time LoadMoreHistoricalData runs.
		/// </summary>
		private Common.AsyncWorker.clsRequestInfo historicalDataRequest;
		/// <summary>
		/// Set true on each successful symbol load and false when a page comes back empty. Once
		/// false, the scroll handler stops asking for pages.
		/// </summary>
		private bool hasMoreHistoricalData;
		/// <summary>
		/// Ids of every row currently in the grid, shared by the streamed and historical paths so
		/// that a trade delivered by both appears once. It is cleared together with the rows.
		/// </summary>
		private System.Collections.Generic.HashSet<string> addedRecordIds = new System.Collections.Generic.HashSet<string>();
		/// <summary>
		/// Scroll maximum at the time of the last page request. The scroll value must pass it
		/// before another request is made, which allows one request per growth of the scroll range.
		/// </summary>
		private int lastRequestedScrollMaximum = 0;
		private ContextMenuSymbolControl contextMenuSymbol;
		private FlatContextMenuSubItem columnsAutoFillMenuItem;
		private FlatContextMenuSubItem summaryBarMenuItem;
		private FlatContextMenuSubItem columnsSummaryMenuItem;
		private FlatContextMenuSubItem propertiesMenuItem;
		/// <summary>
		/// One print manager serves both printing and print preview.
		/// </summary>
		private EvteRio.Windows.iGridLib.Printing.iGPrintManager printManager = new EvteRio.Windows.iGridLib.Printing.iGPrintManager();

		protected override void Dispose(bool disposing)
		{
			// Only disposes the container when one has been assigned.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Besides the basic form settings, hooks Disposed so the screen unregisters from the
		/// time-and-sale service that the constructor registered it with.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MDI_Child_TimeSale
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(544, 481);
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.Name = "MDI_Child_TimeSale";
			this.ShowInTaskbar = false;
            this.Disposed += new System.EventHandler(this.MDI_Child_TimeSale_Disposed);
            this.ResumeLayout(false);

		}

		/// <summary>
		/// Used for authorization and screen-count checks here and in CloneScreen.
		/// </summary>
		public override TickerChartLive.Services.Screens.ScreenType Type
		{
			get
			{
				return ScreenType.CompanyTrades;
			}
		}

		public override Size DefaultSize
		{
			get
			{
				return new Size(475,450);
			}
		}

		/// <summary>
		/// The screen has no watchlist, so it reports none.
		/// </summary>
		public override string GetWatchlistID()
		{
			return null;
		}

		/// <summary>
		/// The screen's own features count as authorized only when the trades feature is authorized
		/// and the number of open screens of this type has not gone over the limit.
		/// </summary>
		protected override bool IsScreenSpecificFeaturesAreAuthorized
		{
			get
			{
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CompanyTrades))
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
		/// The getter returns the symbol that was actually loaded. The setter does not store the
		/// value itself: UpdateChartData stores it only for a known symbol, while the search box
		/// shows the requested value either way.
		/// </summary>
		public string CompanySymbol
		{
			get
			{
				return currentSymbol;
			}
			set
			{
				UpdateChartData(value);
				_AutoCompleteTextBox.SetSelectedItem(value);
			}
		}

		/// <summary>
		/// Identifies the window for layout persistence as the type name and the window GUID joined
		/// by a semicolon.
		/// </summary>
		protected override string GetPersistString()
		{
			return base.GetType().ToString() + ";" + base.WindowGUID;
		}

		/// <summary>
		/// Every grid access goes through the container's main grid, so the container must exist
		/// first. InitDesigner creates it before it touches the grid.
		/// </summary>
		private CustomGrid CustomIGrid1
		{
			get
			{
				return cntrlCustomGridContainer.MainGrid;
			}
		}

		/// <summary>
		/// A custom title wins. Otherwise the title is built from the current symbol's company info
		/// with a "(Trades-Historical Trades)" style suffix, and a null company info is passed on
		/// unchanged when no symbol is loaded.
		/// </summary>
		public override TickerChartDocking.Docking.IWindowTitleInfo GetWindowTitleInfo()
		{
			CompanyWindowTitleInfo companyWindowTitleInfo = new CompanyWindowTitleInfo();
			companyWindowTitleInfo.Title = new TickerChartDocking.Docking.WindowTitleTextItem(base.CustomTitle);
			if (string.IsNullOrEmpty(companyWindowTitleInfo.Title.Text))
			{
				companyWindowTitleInfo.CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(currentSymbol);
				companyWindowTitleInfo.TitleEndExtraParams.Add(new TickerChartDocking.Docking.WindowTitleTextItem(string.Format("({0}-{1})", TcTextTranslation.ArabizingFormText("Trades", 1), TcTextTranslation.ArabizingFormText("Historical Trades", 0))));
			}
			return companyWindowTitleInfo;
		}

		/// <summary>
		/// The getter snapshots live window state into the shared object and returns that same
		/// instance. The setter's cast fails for any other properties type.
		/// </summary>
		public clsProperties Properties
		{
			get
			{
				return GetProperties();
			}
			set
			{
				SetProperties((TickerChartLive_Properties.clsCompanyTradeProperties)value);
			}
		}

		/// <summary>
		/// Writes the current window state into companyTradeProperties and returns the same object,
		/// not a copy. CloneScreen clones the result before handing it to another screen.
		/// </summary>
		private clsCompanyTradeProperties GetProperties()
		{
			companyTradeProperties.WindowGUID = WindowGUID;
			companyTradeProperties.Title = base.CustomTitle;
			GetTabProperties(companyTradeProperties);
			// Grid layout text holds column widths and order, and SetProperties restores it after
			// the visible columns are applied.
			companyTradeProperties.IGridLayout = CustomIGrid1.LayoutObject.Text;
			companyTradeProperties.Symbol = CompanySymbol;
			companyTradeProperties.AutoLink = base.AutoLink;
			companyTradeProperties.VisibleColumns = GetPropertiesVisibleColumns();
			companyTradeProperties.ShowColumnsSummary = columnsSummaryMenuItem.Checked;
			columnsSummaryMenuItem.Checked = companyTradeProperties.ShowColumnsSummary;
			companyTradeProperties.ColumnsSummaryProperties = cntrlCustomGridContainer.ColumnsSummary.Properties;
			return companyTradeProperties;
		}

		/// <summary>
		/// Walks columns by on-screen position through FromOrder, so the array lists visible keys
		/// in display order, the same order UpdateVisibleColumns turns back into Order values.
		/// </summary>
		private string[] GetPropertiesVisibleColumns()
		{
			System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
			for (int i = 0; i < CustomIGrid1.Cols.Count; i++)
			{
				iGCol iGCol = CustomIGrid1.Cols.FromOrder(i);
				if (iGCol.Visible)
				{
					list.Add(iGCol.Key);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// The order of steps matters. The object is stored first, LoadDefault and
		/// SetControlsProperties push it into the columns and panels, and CompanySymbol then loads
		/// data with the new filters and historical date. The saved layout is applied last, so it
		/// overrides the column order UpdateVisibleColumns set.
		/// </summary>
		private void SetProperties(clsCompanyTradeProperties properties)
		{
			companyTradeProperties = properties;
			base.CustomTitle = companyTradeProperties.Title;
			base.AutoLink = companyTradeProperties.AutoLink;
			SetTabProperties(companyTradeProperties);
			LoadDefault(companyTradeProperties);
			SetControlsProperties();
			// The filter icon shows whether filters are active, not whether the panel is open.
			if (companyTradeProperties.UseFilters)
			{
				filterToolbarItem.ItemImage = Main.CurrentTheme.CompanyTrades_Filter_Selected;
				filterToolbarItem.TextColor = Main.CurrentTheme.AutoHideToolBar_Filter_ForeColor;
			}
			else
			{
				filterToolbarItem.ItemImage = Main.CurrentTheme.CompanyTrades_Filter_Unselected;
				filterToolbarItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			}
			// Triggers UpdateChartData, which reads the filters and historical settings stored
			// above.
			CompanySymbol = companyTradeProperties.Symbol;
			if (!string.IsNullOrEmpty(companyTradeProperties.IGridLayout))
			{
				CustomIGrid1.LayoutObject.Text = companyTradeProperties.IGridLayout;
			}
			// Only acted on when the saved flag is set.
			if (companyTradeProperties.ShowColumnsSummary)
			{
				cntrlCustomGridContainer.ChangeColumnsSummaryVisibility();
			}
			_AutoCompleteTextBox.SetSelectedItem(companyTradeProperties.Symbol);
		}

		/// <summary>
		/// The order of calls matters: controls are created before anything touches them, defaults
		/// are read before SetControlsProperties reads them, the toolbar exists before it is handed
		/// to the base class, and columns exist before UpdateVisibleColumns. Registration with the
		/// time-and-sale service comes last and is undone in the Disposed handler.
		/// </summary>
		public CompanyTradesScreen()
		{
			this.BackColor = Main.CurrentTheme.ChildForm_BackColor;
			InitializeComponent();
			InitDesigner();
			// Starts from the stored defaults. A later Properties assignment, as in CloneScreen,
			// replaces the object.
			companyTradeProperties = (clsCompanyTradeProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsCompanyTradeProperties));
			SetControlsDirection();
			SetControlsText();
			SetControlsProperties();
			InitFlatToolbar();
			base.Toolbar = CustomAutoHideToolbar1;
			InitGrid();
			UpdateVisibleColumns();
			BuildContextMenuSymbol();
			InitTradeState();
			FillIGridImageList();
            TimeAndSaleTopicService.Instance.RegisterSubscriber(this);
        }

		/// <summary>
		/// Builds the child controls and wires their events. The grid setup between BeginInit and
		/// EndInit goes through CustomIGrid1, so the container is created before it.
		/// </summary>
		private void InitDesigner()
		{
			NotAuthorizedMessage1 = new FenvoVo.CustomControls.WarningMessageControl(FenvoVo.CustomControls.WarningMessageType.FeatureNotAvailable);
			CustomAutoHideToolbar1 = new FenvoVo.AutoHideToolbar.CustomAutoHideToolbar();
			pnlTradesFilter = new TradesFilterControl();
			pnlHistoricalTrades = new TradesHistoricalControl();
			// The summary bar width comes from the form width at construction time.
			cntrlCompanySummaryBar = new CompanySummaryBarControl(this.Width);
			NoteBarCtrl = new FenvoVo.CustomControls.NoteBarControl();
			cntrlCustomGridContainer = new CustomGridContainerControl();
			lblLoadingData = new FenvoVo.CustomControls.CustomLabel();
			((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// NotAuthorizedMessage1
			// 
			this.NotAuthorizedMessage1.BackColor = Main.CurrentTheme.ChildForm_BackColor;
			this.NotAuthorizedMessage1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NotAuthorizedMessage1.Message = TcTextTranslation.ArabizingFormText("The feature is not available or currently disabled", 22);
			// 
			// CustomAutoHideToolbar1
			// 
			this.CustomAutoHideToolbar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.CustomAutoHideToolbar1.Location = new System.Drawing.Point(0, 0);
			this.CustomAutoHideToolbar1.Name = "CustomAutoHideToolbar1";
			this.CustomAutoHideToolbar1.Padding = new System.Windows.Forms.Padding(5);
			this.CustomAutoHideToolbar1.Size = new System.Drawing.Size(544, 30);
			this.CustomAutoHideToolbar1.TabStop = true;
			// 
			// pnlTradesFilter
			// 
			this.pnlTradesFilter.Location = new System.Drawing.Point(0, 31);
			this.pnlTradesFilter.Name = "pnlTradesFilter";
			this.pnlTradesFilter.Size = new System.Drawing.Size(544, 155);
			// Leaving the filter panel closes it through PnlFilter_Leave when it is open.
			this.pnlTradesFilter.Leave += new System.EventHandler(this.PnlFilter_Leave);
			this.pnlTradesFilter.ApplyFilterFired += new TradesFilterControl.ApplyFilterEventHandler(BtnApplyFilter_Click);
			this.pnlTradesFilter.CancelFilterFired += new TradesFilterControl.CancelFilterEventHandler(BtnCancelFilter_Click);
			this.pnlTradesFilter.CloseFilterFired += new TradesFilterControl.CloseFilterEventHandler(BtnCloseFilter_Click);
			// 
			// pnlHistoricalTrades
			// 
			this.pnlHistoricalTrades.HistoricalTradesDate = new System.DateTime(2015, 4, 29, 17, 21, 47, 786);
			this.pnlHistoricalTrades.Location = new System.Drawing.Point(0, 157);
			this.pnlHistoricalTrades.Name = "pnlHistoricalTrades";
			this.pnlHistoricalTrades.Size = new System.Drawing.Size(542, 120);
			this.pnlHistoricalTrades.WatchHistoricalTrades = false;
			this.pnlHistoricalTrades.Leave += new System.EventHandler(this.HistoricalTrades_Leave);
			this.pnlHistoricalTrades.ApplyFilter += new TradesHistoricalControl.ApplyFilterEventHandler(BtnHistoricalTrades_Apply);
			this.pnlHistoricalTrades.CloseFilter += new TradesHistoricalControl.CloseFilterEventHandler(BtnHistoricalTrades_Close);
			// 
			// cntrlCompanySummaryBar
			// 
			this.cntrlCompanySummaryBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.cntrlCompanySummaryBar.Location = new System.Drawing.Point(0, 0);
			this.cntrlCompanySummaryBar.Name = "cntrlCompanySummaryBar";
			// Sized from the grid width, although docking to the top then sets the actual width.
			this.cntrlCompanySummaryBar.Size = new System.Drawing.Size(this.CustomIGrid1.Width, 30);
			this.cntrlCompanySummaryBar.TabStop = true;
			// 
			// NoteBarCtrl
			// 
			this.NoteBarCtrl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.NoteBarCtrl.Location = new System.Drawing.Point(0, 443);
			this.NoteBarCtrl.Name = "NoteBarCtrl";
			this.NoteBarCtrl.Size = new System.Drawing.Size(544, 20);
			// Clicking the note bar switches back to live trades in CntrlNoteBarClick.
			this.NoteBarCtrl.PerformAction += new System.EventHandler(this.CntrlNoteBarClick);
			// 
			// cntrlCustomGridContainer
			// 
			this.cntrlCustomGridContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cntrlCustomGridContainer.ColumnsSummary.SummaryCellSettingsOnClick += new TickerChartLive.Views.Controls.ColumnsSummary.ColumnsSummaryControl.SummmayCellSettingsEventHandler(ColumnsSummaryCellSettings_Click);
			this.cntrlCustomGridContainer.ColumnsSummaryVisibilityChanged += new TickerChartLive.Views.Controls.CustomGridContainer.CustomGridContainerControl.ColumnsSummaryVisibilityChangedEventHandler(CustomGridContainerColumnsSummaryVisibilityChanged);
			// 
			// IGrid1
			// 
			this.CustomIGrid1.ColDividerDoubleClick += new EvteRio.Windows.iGridLib.iGColDividerDoubleClickEventHandler(this.CustomIGrid1_ColDividerDoubleClick);
			this.CustomIGrid1.ColWidthChanging += new EvteRio.Windows.iGridLib.iGColWidthEventHandler(this.CustomIGrid1_ColWidthChanging);
			this.CustomIGrid1.Resize += new System.EventHandler(this.CustomIGrid1_Resize);
			this.CustomIGrid1.CellDynamicFormatting += new EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventHandler(this.IGrid1_CellDynamicFormatting);
			this.CustomIGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CustomIGrid1.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Flat;
			this.CustomIGrid1.Grid_Selection_ForeColor = System.Drawing.Color.Empty;
			this.CustomIGrid1.Header.Height = 25;
			this.CustomIGrid1.HotTracking = false;
			this.CustomIGrid1.LayoutObject.Flags = (EvteRio.Windows.iGridLib.iGLayoutFlags)114;
			this.CustomIGrid1.Name = "IGrid1";
			this.CustomIGrid1.PageCapacity = 300;
			this.CustomIGrid1.SelCellsForeColor = System.Drawing.Color.Empty;
			this.CustomIGrid1.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
			this.CustomIGrid1.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.SingleRowAdvanced;
			this.CustomIGrid1.ShowHorizontalGridlines = true;
			this.CustomIGrid1.ShowVerticalGridlines = true;
			this.CustomIGrid1.SingleClickEdit = true;
			this.CustomIGrid1.Size = new System.Drawing.Size(544, 413);
			// Scrolling drives paging of history in CustomIGrid1_VScrollBarValueChanged.
			this.CustomIGrid1.VScrollBarValueChanged += new System.EventHandler(this.CustomIGrid1_VScrollBarValueChanged);
			// 
			// lblLoadingData
			// 
			this.lblLoadingData.BackColor = System.Drawing.Color.Transparent;
			this.lblLoadingData.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblLoadingData.Location = new System.Drawing.Point(0, 463);
			this.lblLoadingData.Name = "lblLoadingData";
			this.lblLoadingData.Size = new System.Drawing.Size(544, 18);
			this.lblLoadingData.Text = "Loading data ...";
			this.lblLoadingData.NonResizableFont = true;
			// Hiding this label marks the end of a page load, and the handler then decides whether
			// the note bar shows.
			this.lblLoadingData.VisibleChanged += new System.EventHandler(this.lblLoadingData_VisibleChanged);
			// 
			// loadingPanel
			// 
			this.loadingPanel = new FenvoVo.CustomControls.CustomLoadingPanel();
			this.loadingPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.loadingPanel.Height = 70;
			this.loadingPanel.HideLoadingImage();
			// 
			// MDI_Child_TimeSale
			// 
			this.Controls.Add(this.NotAuthorizedMessage1);
			this.Controls.Add(this.pnlTradesFilter);
			this.Controls.Add(this.pnlHistoricalTrades);
			this.Controls.Add(this.cntrlCustomGridContainer);
			this.Controls.Add(this.NoteBarCtrl);
			this.Controls.Add(this.cntrlCompanySummaryBar);
			this.Controls.Add(CustomAutoHideToolbar1);
			this.Controls.Add(this.lblLoadingData);
			this.Controls.Add(this.loadingPanel);
			((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Keys are upper case because AddRecord looks them up with ToUpper.
		/// </summary>
		private void InitTradeState()
		{
			tradeStates = new System.Collections.Generic.Dictionary<string, string>();
			tradeStates.Add("BUYERPROVIDED", TcTextTranslation.ArabizingFormText("BIDPROVIDED", 9));
			tradeStates.Add("SELLERPROVIDED", TcTextTranslation.ArabizingFormText("ASKPROVIDED", 10));
		}

		/// <summary>
		/// The image order matters: index 0 is down, 1 is equal and 2 is up, which are the
		/// ImageIndex values AddRecord assigns.
		/// </summary>
		private void FillIGridImageList()
		{
			CustomIGrid1.ImageList = new System.Windows.Forms.ImageList();
			CustomIGrid1.ImageList.Images.Clear();
			CustomIGrid1.ImageList.ImageSize = new System.Drawing.Size(12, 12);
			CustomIGrid1.ImageList.Images.Add(Main.CurrentTheme.Grid_DirectionArrowImage_Down);
			CustomIGrid1.ImageList.Images.Add(Main.CurrentTheme.Grid_DirectionArrowImage_Equal);
			CustomIGrid1.ImageList.Images.Add(Main.CurrentTheme.Grid_DirectionArrowImage_Up);
		}

		/// <summary>
		/// Right-to-left layout is applied only for the Arabic interface.
		/// </summary>
		private void SetControlsDirection()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
		}

		private void SetControlsText()
		{
			this.Text = TcTextTranslation.ArabizingFormText("Trades", 0);
			lblLoadingData.Text = TcTextTranslation.ArabizingFormText("Loading data ...", 7);
			// The "{0}" placeholder is filled with the historical date in
			// lblLoadingData_VisibleChanged.
			NoteBarCtrl.NoteMessage = TcTextTranslation.ArabizingFormText("Live trades are not streamed, you will see historical trades on {0}", 15);
			NoteBarCtrl.ActionMessage = TcTextTranslation.ArabizingFormText("( Click to watch LIVE Trades )", 16);
		}

		/// <summary>
		/// Hides the pop-up panels and the loading and note bars, then copies the stored filter
		/// conditions, values and historical settings into the panels so they open showing them. It
		/// reads companyTradeProperties, so that field must be set first.
		/// </summary>
		private void SetControlsProperties()
		{
			lblLoadingData.BackColor = Main.CurrentTheme.Others_LoadingData_BackColor;
			lblLoadingData.LabelForeColor = Main.CurrentTheme.Others_LoadingData_TextColor;
			pnlTradesFilter.Visible = false;
			pnlTradesFilter.Location = new System.Drawing.Point(1, 30);
			pnlTradesFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			pnlHistoricalTrades.Visible = false;
			pnlHistoricalTrades.Location = new System.Drawing.Point(1, 31);
			pnlHistoricalTrades.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblLoadingData.Visible = false;
			NoteBarCtrl.Visible = false;
			pnlTradesFilter.ucTradeFilterItemPrice.SetProperties(companyTradeProperties.PriceCondition, companyTradeProperties.PriceValue, companyTradeProperties.ToPriceValue);
			pnlTradesFilter.ucTradeFilterItemVolume.SetProperties(companyTradeProperties.VolumeCondition, companyTradeProperties.VolumeValue, companyTradeProperties.ToVolumeValue);
			pnlTradesFilter.ucTradeFilterItemPower.SetProperties(companyTradeProperties.ValueCondition, companyTradeProperties.ValueValue, companyTradeProperties.ToValueValue);
			pnlTradesFilter.ucTradeFilterItemImportance.SetProperties(companyTradeProperties.SplitCondition, companyTradeProperties.SplitValue, companyTradeProperties.ToSplitValue);
			pnlHistoricalTrades.WatchHistoricalTrades = companyTradeProperties.WatchHistoricalTrades;
			pnlHistoricalTrades.HistoricalTradesDate = companyTradeProperties.HistoricalTradesDate;
			cntrlCompanySummaryBar.Visible = companyTradeProperties.ShowCompanySummaryBar;
		}

		/// <summary>
		/// Opens the settings dialog on the columns-summary tab, positioned on the clicked summary
		/// cell.
		/// </summary>
		private void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
		{
			OpenCompanyTradesPropertiesScreen("tbpColumnsSummary", rowIndex, colKey);
		}

		/// <summary>
		/// Flips the menu check on each visibility change, which keeps the two in step as long as
		/// each event reflects a real change.
		/// </summary>
		private void CustomGridContainerColumnsSummaryVisibilityChanged()
		{
			columnsSummaryMenuItem.Checked = !columnsSummaryMenuItem.Checked;
		}
        
		/// <summary>
		/// The toolbar holds, in this order, the filter button, a separator, the historical-trades
		/// button, a separator and the symbol search box. Each piece gets right-to-left layout in
		/// Arabic mode.
		/// </summary>
		private void InitFlatToolbar()
		{
			if (GlobalFlags.IsArabic)
			{
				CustomAutoHideToolbar1.RightToLeft = RightToLeft.Yes;
			}
			filterToolbarItem = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem();
			filterToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("Filter", 8);
			filterToolbarItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			filterToolbarItem.ItemFont = Main.CurrentTheme.NormalFont;
			filterToolbarItem.ItemImage = Main.CurrentTheme.CompanyTrades_Filter_Unselected;
			filterToolbarItem.Click += new System.EventHandler(Filter_Click);
			if (GlobalFlags.IsArabic)
			{
				filterToolbarItem.RightToLeft = RightToLeft.Yes;
			}
			CustomAutoHideToolbar1.Controls.Add(filterToolbarItem);
			FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator flatAutoHideToolbarSeprator = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator();
			CustomAutoHideToolbar1.Controls.Add(flatAutoHideToolbarSeprator);
			historicalTradesToolbarItem = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem();
			historicalTradesToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("Historical Trades", 17);
			historicalTradesToolbarItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			historicalTradesToolbarItem.ItemFont = Main.CurrentTheme.NormalFont;
			historicalTradesToolbarItem.ItemImage = Main.CurrentTheme.CompanyTrades_Calender;
			historicalTradesToolbarItem.Click += new System.EventHandler(HistoricalTrades_Click);
			if (GlobalFlags.IsArabic)
			{
				historicalTradesToolbarItem.RightToLeft = RightToLeft.Yes;
			}
			CustomAutoHideToolbar1.Controls.Add(historicalTradesToolbarItem);
			CustomAutoHideToolbar1.Controls.Add(_AutoCompleteSeprator);
			// The search box is built with indices excluded from its suggestions.
			_AutoCompleteTextBox = new FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl(FenvoVo.CustomControls.AutoCompleteTextBox.ExcludedCompanies.Indices);
			_AutoCompleteTextBox.IsStreched = true;
			if (GlobalFlags.IsArabic)
			{
				_AutoCompleteTextBox.RightToLeft = RightToLeft.Yes;
			}
			_AutoCompleteTextBox.Width = 220;
			_AutoCompleteTextBox.DefaultText = TcTextTranslation.ArabizingFormText("Search for a symbol", 46);
			// A selection in the search box goes to TBI_Item_selected.
			_AutoCompleteTextBox.ItemSelected += new FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl.ItemSelectedEventHandler(TBI_Item_selected);
			CustomAutoHideToolbar1.Controls.Add(_AutoCompleteTextBox);
		}

		/// <summary>
		/// Creates the seven column keys that AddRecord fills and the formatter checks. SPLIT and
		/// ODDLOT start hidden, although UpdateVisibleColumns then sets visibility from the
		/// settings. Gridline and selection colors are taken from the application-wide grid colors
		/// at construction.
		/// </summary>
		private void InitGrid()
		{
			CustomIGrid1.RowHeader.Visible = false;
			AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo("TIME", true);
			CustomIGrid1.AddDefaultColumn("TIME", columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, false, false);
			columnInfo = AvailableColumnsService.Instance.GetColumnInfo("LASTVOLUME", true);
			CustomIGrid1.AddDefaultColumn("LASTVOLUME", columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, false, false);
			columnInfo = AvailableColumnsService.Instance.GetColumnInfo("LAST", true);
			CustomIGrid1.AddDefaultColumn("LAST", columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, false, false);
			columnInfo = AvailableColumnsService.Instance.GetColumnInfo("LASTVALUE", true);
			CustomIGrid1.AddDefaultColumn("LASTVALUE", columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, false, false);
			columnInfo = AvailableColumnsService.Instance.GetColumnInfo("DOWN_UP", true);
			iGCol iGCol = CustomIGrid1.AddDefaultColumn("DOWN_UP", columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, false, false);
			// DOWN_UP holds the numbers -1, 0 and 1 from AddRecord, with its direction arrow
			// aligned to the right.
			iGCol.CellStyle.Flags = iGCellFlags.DisplayText;
			iGCol.CellStyle.ImageAlign = iGContentAlignment.MiddleRight;
			columnInfo = AvailableColumnsService.Instance.GetColumnInfo("SPLIT", true);
			CustomIGrid1.AddDefaultColumn("SPLIT", columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, false, false).Visible = false;
			columnInfo = AvailableColumnsService.Instance.GetColumnInfo("ODDLOT", true);
			CustomIGrid1.AddDefaultColumn("ODDLOT", columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, false, false).Visible = false;
			CustomIGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
			CustomIGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
			CustomIGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
			CustomIGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
			CustomIGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
			CustomIGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
			CustomIGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
			CustomIGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
		}

		/// <summary>
		/// Copies only display settings (columns, colors, summary bar and columns summary) into the
		/// shared object, leaving filters, symbol and historical settings alone. When SetProperties
		/// passes the shared object itself, the copies are self-assignments. UpdateVisibleColumns
		/// runs only after VisibleColumns has been copied.
		/// </summary>
		public void LoadDefault(clsCompanyTradeProperties properties)
		{
			companyTradeProperties.VisibleColumns = properties.VisibleColumns;
			companyTradeProperties.ColumnsSettings = properties.ColumnsSettings;
			cntrlCompanySummaryBar.Visible = properties.ShowCompanySummaryBar;
			companyTradeProperties.SpecialTrade_BackColor = properties.SpecialTrade_BackColor;
			companyTradeProperties.SpecialTrade_FontColor = properties.SpecialTrade_FontColor;
			companyTradeProperties.PriceBackgroundColor = properties.PriceBackgroundColor;
			companyTradeProperties.ShowCompanySummaryBar = properties.ShowCompanySummaryBar;
			UpdateVisibleColumns();
			companyTradeProperties.ShowColumnsSummary = properties.ShowColumnsSummary;
			companyTradeProperties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
			cntrlCustomGridContainer.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;
		}

		/// <summary>
		/// Hides every column, then shows each listed key with Order equal to its index in the
		/// list. An unknown key is skipped but still uses up its index, so ["TIME","X","LAST"]
		/// gives TIME order 0 and LAST order 2. Hidden columns keep their old Order.
		/// </summary>
		private void UpdateVisibleColumns()
		{
			foreach (iGCol iGCol in CustomIGrid1.Cols)
			{
				iGCol.Visible = false;
			}
			for (int i = 0; i < companyTradeProperties.VisibleColumns.Length; i++)
			{
				string key = companyTradeProperties.VisibleColumns[i];
				if (CustomIGrid1.Cols.KeyExists(key))
				{
					CustomIGrid1.Cols[key].Visible = true;
					CustomIGrid1.Cols[key].Order = i;
				}
			}
		}

		/// <summary>
		/// Resets the paging state along with the rows. With lastRequestedScrollMaximum at -1, a
		/// scroll value of 0 already passes the first half of the paging check.
		/// </summary>
		private void ClearGrid()
		{
			CustomIGrid1.Rows.Clear();
			addedRecordIds.Clear();
			lastElementId = null;
			lastRequestedScrollMaximum = -1;
		}

		/// <summary>
		/// For an unknown symbol, only the message shows and the previous symbol and rows stay.
		/// Otherwise the symbol is stored and the grid cleared. Indices and symbols ending in ".ML"
		/// then show a message with no history request, while other symbols queue the first page
		/// with the loading label visible. The window title is refreshed in every case, even when
		/// an exception is thrown.
		/// </summary>
		public void UpdateChartData(string symbol)
		{
			try
			{
				NotAuthorizedMessage1.Visible = false;
				if (MarketsInfoService.Instance.GetCompanyInfo(symbol) == null)
				{
					NotAuthorizedMessage1.Visible = true;
					NotAuthorizedMessage1.Message = TcTextTranslation.ArabizingFormText("Symbol is not available", 22);
				}
				else
				{
					cntrlCompanySummaryBar.CompanySymbol = symbol;
					currentSymbol = symbol;
					ClearGrid();
                    // Runs after currentSymbol changes, so TimeAndSaleSymbols and
                    // TimeAndSaleAppliedFilterDetails already reflect the new symbol and the
                    // current filters.
                    TimeAndSaleTopicService.Instance.SubscribedTopicsUpdated(this);
                    if (MarketsInfoService.Instance.IsIndex(symbol) || symbol.EndsWith(".ML"))
					{
						NotAuthorizedMessage1.Visible = true;
						NotAuthorizedMessage1.Message = TcTextTranslation.ArabizingFormText("Indices do not contain trades", 22);
					}
					else
					{
						hasMoreHistoricalData = true;
						// Showing the label also hides the note bar until the page finishes.
						lblLoadingData.Visible = true;
						LoadMoreHistoricalData(symbol);
						cntrlCustomGridContainer.ColumnsSummary.Properties = companyTradeProperties.ColumnsSummaryProperties;
					}
				}
			}
			finally
			{
				UpdateWindowTitle();
			}
		}

		/// <summary>
		/// Every request from this window uses the same key, built from the window GUID and a fixed
		/// suffix. The symbol travels with the request so that LoadHistoricalData can drop it if
		/// the screen has moved to another symbol by the time it runs.
		/// </summary>
		private void LoadMoreHistoricalData(string newSymbol)
		{
			string requestKey = WindowGUID + "Asynchronous-TimeAndSale-1";
			historicalDataRequest = new Common.AsyncWorker.clsRequestInfo(requestKey);
			historicalDataRequest.MethodName = new Common.AsyncWorker.clsRequestInfo.DelegateMethodName(this.LoadHistoricalData);
			historicalDataRequest.Parameters = new object[]
			{
				this,
				newSymbol
			};
			Common.AsyncWorker.AsyncWorker.GetInstance.AddRequest(requestKey, historicalDataRequest);
		}

		/// <summary>
		/// Runs when a page finishes and the label hides. The note bar then shows only in
		/// historical mode, with the date in yyyy-MM-dd form. Whenever the label is shown, the note
		/// bar is hidden.
		/// </summary>
		private void lblLoadingData_VisibleChanged(object sender, System.EventArgs e)
		{
			if (!lblLoadingData.Visible)
			{
				clsCompanyTradeProperties clsCompanyTradeProperties = this.companyTradeProperties;
				if (clsCompanyTradeProperties != null)
				{
					NoteBarCtrl.Visible = clsCompanyTradeProperties.WatchHistoricalTrades;
					NoteBarCtrl.NoteMessage = TcTextTranslation.ArabizingFormText("Live trades are not streamed, you will see historical trades on {0}", 15).Replace("{0}", ConversionUtils.ToString(this.companyTradeProperties.HistoricalTradesDate, "yyyy-MM-dd"));
				}
				else
				{
					NoteBarCtrl.Visible = false;
				}
			}
			else
			{
				NoteBarCtrl.Visible = false;
			}
		}

		// A company chosen in the search box becomes the screen's company.
		private void TBI_Item_selected(Common.Market.CompanyRowInfo company)
		{
			CompanySymbol = company.Symbol;
		}

		/// <summary>
		/// Auto-linked screens change the symbol through the same path as the search box.
		/// </summary>
		public void UpdateAutoLinkScreen(string symbol)
		{
			CompanySymbol = symbol;
		}

		/// <summary>
		/// Historical mode asks for no live symbols, so nothing is streamed. Otherwise the set
		/// holds only the current symbol, which is an empty string before any symbol has loaded.
		/// </summary>
		public HashSet<string> TimeAndSaleSymbols()
		{
			if(companyTradeProperties.WatchHistoricalTrades)
			{
				return new HashSet<string>();
			}
			else
			{
				HashSet<string> result = new HashSet<string>();
				result.Add(CompanySymbol);
				return result;
			}
		}

		/// <summary>
		/// Filter details are given only while filters are in use, and null means unfiltered.
		/// </summary>
		public TimeAndSaleFilterInfo TimeAndSaleAppliedFilterDetails()
		{
			if (companyTradeProperties.UseFilters)
			{
				return new TimeAndSaleFilterInfo(companyTradeProperties.PriceCondition, companyTradeProperties.PriceValue, companyTradeProperties.ToPriceValue, companyTradeProperties.VolumeCondition, companyTradeProperties.VolumeValue, companyTradeProperties.ToVolumeValue,
					companyTradeProperties.ValueCondition, companyTradeProperties.ValueValue, companyTradeProperties.ToValueValue, companyTradeProperties.SplitCondition, companyTradeProperties.SplitValue, companyTradeProperties.ToSplitValue);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Ignores updates once the window is disposed or has no handle. Updates for another symbol
		/// or without company info are logged locally and skipped. Each accepted trade is inserted
		/// at the top, and when the user has scrolled down, the scroll value moves by one row
		/// height per row. With a value of 100 and a row height of 20, one insert gives 120, so the
		/// visible rows do not shift.
		/// </summary>
		public void PushTimeAndSaleUpdates(List<TimeAndSaleStreamerMessageInfo> updates)
		{
			if (base.IsDisposed || !base.IsHandleCreated)
			{
				return;
			}
			foreach (var item in updates)
			{
				if (item.Topic.TopicWithoutMode != CompanySymbol)
				{
					string msg = string.Format("Companyy Trade screen for symbol({0}) has received updates for different symbol({1})", Name ,CompanySymbol, item.Topic.FullTopic);
					ServerLogger.Instance.LogInfoLocally(msg);
					continue;
				}

				if (item.Company == null)
				{
					string msg = string.Format("Companyy Trade screen has received updates for topic({0}) but company info is null", Name, item.Topic.FullTopic);
					ServerLogger.Instance.LogInfoLocally(msg);
					continue;
				}

                CompanyTradeRecordInfo recordInfo = new CompanyTradeRecordInfo(item);
                AddRecord(recordInfo, true);
                if (CustomIGrid1.VScrollBar.Value > 0)
                {
                    CustomIGrid1.VScrollBar.Value += CustomIGrid1.DefaultRow.Height;
                }
            }
		}

		/// <summary>
		/// Runs from the async worker. It drops the request if the symbol is empty or has changed
		/// since it was queued, or if the company is unknown. Otherwise it builds the request: the
		/// four filters when active, the historical date in historical mode, the continuation id,
		/// and the page size for one market. The result comes back in PublishBulkRealTimeData.
		/// </summary>
		private void LoadHistoricalData(object[] parameters)
		{
			string cs = ConversionUtils.ToString(parameters[1]);
			if (cs != CompanySymbol || string.IsNullOrEmpty(cs))
			{
				return;
			}
			CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(cs);
			if (companyInfo == null)
			{
				return;
			}
			CompanyTradeRequestParams companyTradeRequestParams = new CompanyTradeRequestParams(companyInfo);
			if (companyTradeProperties.UseFilters)
			{
				companyTradeRequestParams.FilterParams.Add(new CompanyTradesFilterParams(companyTradeProperties.PriceCondition, companyTradeProperties.PriceValue, companyTradeProperties.ToPriceValue, CompanyTradesFilterColumn.Price));
				companyTradeRequestParams.FilterParams.Add(new CompanyTradesFilterParams(companyTradeProperties.VolumeCondition, companyTradeProperties.VolumeValue, companyTradeProperties.ToVolumeValue, CompanyTradesFilterColumn.Volume));
				companyTradeRequestParams.FilterParams.Add(new CompanyTradesFilterParams(companyTradeProperties.ValueCondition, companyTradeProperties.ValueValue, companyTradeProperties.ToValueValue, CompanyTradesFilterColumn.Value));
				companyTradeRequestParams.FilterParams.Add(new CompanyTradesFilterParams(companyTradeProperties.SplitCondition, companyTradeProperties.SplitValue, companyTradeProperties.ToSplitValue, CompanyTradesFilterColumn.Split));
			}
			if (companyTradeProperties.WatchHistoricalTrades)
			{
				companyTradeRequestParams.HistoricalDate = new System.DateTime?(this.companyTradeProperties.HistoricalTradesDate);
			}
			// The first request after ClearGrid has no continuation id, so it starts from the
			// beginning.
			if (hasMoreHistoricalData && !string.IsNullOrEmpty(this.lastElementId))
			{
				companyTradeRequestParams.LastElementID = this.lastElementId;
			}
			// The page size and scroll paging apply only to this market abbreviation.
			if (companyInfo.Market.Abrv == "TADAWUL")
			{
				companyTradeRequestParams.PageSize = PAGE_SIZE;
			}
			CompanyTradesService.Instance.GetHistoricalCompanyTradesRecords(companyTradeRequestParams, new CompanyTradesService.DelegateGetHistoricalCompanyTradesCallBack(PublishBulkRealTimeData));
		}

		/// <summary>
		/// An empty page ends paging by setting hasMoreHistoricalData false. A record for another
		/// symbol ends the page without updating lastElementId. A record whose id equals the
		/// previous page's last id is skipped as overlap. The finally block always ends the grid
		/// update and hides the loading label, which updates the note bar.
		/// </summary>
		private void PublishBulkRealTimeData(List<CompanyTradeRecordInfo> records)
		{
			if (!IsHandleCreated || IsDisposed)
			{
				return;
			}
			try
			{
				CustomIGrid1.BeginUpdate();
				if (records.Count == 0)
				{
					hasMoreHistoricalData = false;
					return;
				}
				foreach (CompanyTradeRecordInfo record in records)
				{
					if (record.Company.Symbol != CompanySymbol)
					{
						return;
					}
					if (string.IsNullOrEmpty(lastElementId) || !(lastElementId == record.Id.FormattedValue))
					{
						AddRecord(record, false);
					}
				}
				if (records.Count > 0)
				{
					// The last record of this page becomes the continuation point for the next
					// request.
					lastElementId = records[records.Count - 1].Id.FormattedValue;
				}
			}
			catch (System.Exception ex)
			{
				// Errors are logged and not rethrown, so the finally block still restores the
				// grid.
				ServerLogger.Instance.LogError(ex);
			}
			finally
			{
				CustomIGrid1.EndUpdate();
				lblLoadingData.Visible = false;
			}
		}

        /// <summary>
        /// Records are keyed by Id.FormattedValue, and a repeated id is ignored whichever path
        /// delivers it. Streamed trades go to row 0 so the newest sits on top, while history is
        /// appended below.
        /// </summary>
        private void AddRecord(CompanyTradeRecordInfo recordInfo, bool isPushRealTime)
		{
			if (addedRecordIds.Contains(recordInfo.Id.FormattedValue))
			{
				return;
			}
			addedRecordIds.Add(recordInfo.Id.FormattedValue);
            iGRow iGRow;
            if (isPushRealTime)
            {
                iGRow = CustomIGrid1.Rows.Insert(0);
            }
            else
            {
                iGRow = CustomIGrid1.Rows.Add();
            }

			iGRow.Cells["TIME"].Value = recordInfo.Time.FormattedValue;
			iGRow.Cells["LAST"].Value = recordInfo.Last.FormattedValue;
			iGRow.Cells["LASTVOLUME"].Value = recordInfo.LastVolume.FormattedValue;
			iGRow.Cells["LASTVALUE"].Value = recordInfo.LastValue.FormattedValue;
			iGRow.Cells["SPLIT"].Value = recordInfo.Split.FormattedValue;
			// Any trade state other than the two keys added in InitTradeState is shown as it
			// arrives. The check is case-insensitive only because of ToUpper.
			string tradeState;
			iGRow.Cells["ODDLOT"].Value = tradeStates.TryGetValue(recordInfo.TradeState.FormattedValue.ToUpper(), out tradeState) ? tradeState : recordInfo.TradeState.FormattedValue;
			// The raw direction stays when the formatted value is none of UP, DOWN or EQUAL, and
			// no arrow image is set then.
			iGRow.Cells["DOWN_UP"].Value = recordInfo.Direction.OriginalValue;
			string direction = recordInfo.Direction.FormattedValue;
			if (direction == "UP")
			{
				iGRow.Cells["DOWN_UP"].Value = 1;
				iGRow.Cells["DOWN_UP"].ImageIndex = 2;
			}
			else if (direction == "DOWN")
			{
				iGRow.Cells["DOWN_UP"].Value = -1;
				iGRow.Cells["DOWN_UP"].ImageIndex = 0;
			}
			else if (direction == "EQUAL")
			{
				iGRow.Cells["DOWN_UP"].Value = 0;
				iGRow.Cells["DOWN_UP"].ImageIndex = 1;
			}
			// The "Yes" tag marks a special trade, which the formatter paints with the
			// special-trade colors.
			if (recordInfo.SpecialTrade.BooleanValue)
			{
				iGRow.Tag = "Yes";
			}
		}

		/// <summary>
		/// Requests the next page only for one market, only when hasMoreHistoricalData is set, and
		/// only when the scroll value is past the last requested maximum and within PAGE_SIZE/2
		/// rows of the bottom. With a row height of 20 that window is 500 × 20 = 10000 pixels, so a
		/// maximum of 30000 triggers above 20000. Another request then needs a value above 30000,
		/// which is only possible once the range grows.
		/// </summary>
		private void CustomIGrid1_VScrollBarValueChanged(object sender, EventArgs e)
		{
			CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(currentSymbol);
			if (companyInfo == null)
			{
				return;
			}
			if (companyInfo.Market.Abrv != "TADAWUL")
			{
				return;
			}
			int value = CustomIGrid1.VScrollBar.Value;
			if (value > lastRequestedScrollMaximum && value > CustomIGrid1.VScrollBar.Maximum - PAGE_SIZE / 2 * CustomIGrid1.DefaultRow.Height)
			{
				if (!hasMoreHistoricalData)
				{
					return;
				}
				lastRequestedScrollMaximum = CustomIGrid1.VScrollBar.Maximum;
				LoadMoreHistoricalData(currentSymbol);
			}
		}

		/// <summary>
		/// The dialog works on a clone, so cancelling leaves the live settings untouched, and
		/// VisibleColumns is refreshed first so the dialog sees the current order. On OK, display
		/// settings are copied in, columns are resized and data is reloaded through Reset. Choosing
		/// all screens also writes the settings as the defaults that new screens read in their
		/// constructor.
		/// </summary>
		private void OpenCompanyTradesPropertiesScreen(string currentTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
		{
			companyTradeProperties.VisibleColumns = GetPropertiesVisibleColumns();
			CompanyTradesPropertiesDialog clsPropertiesDialog = new CompanyTradesPropertiesDialog(
					(clsCompanyTradeProperties)clsPropertiesReadWrite.CloneProperties(companyTradeProperties));
			clsPropertiesDialog.StartPosition = FormStartPosition.CenterParent;
			if (currentTab != null)
			{
				clsPropertiesDialog.CurrentTab = currentTab;
			}
			if (currentTab == "tbpColumnsSummary")
			{
				clsPropertiesDialog.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
				clsPropertiesDialog.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
			}
			if (clsPropertiesDialog.ShowDialog(this) == DialogResult.OK)
			{
				clsCompanyTradeProperties properties = clsPropertiesDialog.Properties;
				LoadDefault(properties);
				DoResize();
				Reset();
				if (clsPropertiesDialog.ApplyProperties == ApplyPropertiesTo.AllScreens)
				{
					clsProperties properties2 = properties;
					clsPropertiesReadWrite.WriteDefaultProperties(ref properties2);
				}
			}
		}

		/// <summary>
		/// A manual width change turns off auto-fill, so DoResize stops overriding the user's
		/// widths.
		/// </summary>
		private void CustomIGrid1_ColDividerDoubleClick(object sender, iGColDividerDoubleClickEventArgs e)
		{
			companyTradeProperties.ColumnsAutoFill = false;
		}

		private void CustomIGrid1_ColWidthChanging(object sender, iGColWidthEventArgs e)
		{
			companyTradeProperties.ColumnsAutoFill = false;
		}

		/// <summary>
		/// Colors are chosen in steps: application defaults, then the column's own setting, then a
		/// theme color by column type. Stripes count from the bottom row, so with 5 rows, index 4
		/// gives 1 (odd) and index 3 gives 2 (even). The LAST column is then colored by trade
		/// state, and a special trade overrides everything.
		/// </summary>
		private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
		{
			iGCell iGCell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			int rowFromBottom = CustomIGrid1.Rows.Count - e.RowIndex;
			e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
			e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
			clsMarketWatchColumnColor clsMarketWatchColumnColor = companyTradeProperties.ColumnsSettings.ColumnDefaults(iGCell.ColKey);
			if (clsMarketWatchColumnColor == null)
			{
				ColumnColor themeColor = AvailableColumnsService.Instance.GetColumnInfo(iGCell.ColKey, true).ThemeColor;
				if (themeColor != ColumnColor.DefaultColor)
				{
					if (themeColor != ColumnColor.UpColor)
					{
						if (themeColor != ColumnColor.DownColor)
						{
							if (themeColor == ColumnColor.PriceColor)
							{
								clsMarketWatchColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
							}
						}
						else
						{
							clsMarketWatchColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
						}
					}
					else
					{
						clsMarketWatchColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
					}
				}
				else
				{
					clsMarketWatchColumnColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
				}
			}
			// A theme color outside the four handled kinds leaves no color pair, and the defaults
			// set above stay.
			if (clsMarketWatchColumnColor == null)
			{
				return;
			}
			e.ForeColor = ((rowFromBottom % 2 != 0) ? clsMarketWatchColumnColor.Odd_ForeColor : clsMarketWatchColumnColor.Even_ForeColor);
			e.BackColor = ((rowFromBottom % 2 != 0) ? clsMarketWatchColumnColor.Odd_BackColor : clsMarketWatchColumnColor.Even_BackColor);
			if (iGCell.ColKey == "LAST")
			{
				// Only buyer-provided trades get the up colors, and every other state, including
				// empty, gets the down colors.
				if (companyTradeProperties.PriceBackgroundColor)
				{
					if (object.Equals(ConversionUtils.ToString(iGCell.Row.Cells["ODDLOT"].Value), tradeStates["BUYERPROVIDED"]))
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
				else if (object.Equals(ConversionUtils.ToString(iGCell.Row.Cells["ODDLOT"].Value), tradeStates["BUYERPROVIDED"]))
				{
					e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
				}
				else
				{
					e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
				}
			}
			if (iGCell.Row.Tag != null && ConversionUtils.ToString(iGCell.Row.Tag) == "Yes")
			{
				e.BackColor = companyTradeProperties.SpecialTrade_BackColor;
				e.ForeColor = companyTradeProperties.SpecialTrade_FontColor;
			}
		}

		protected void CustomIGrid1_Resize(object sender, System.EventArgs e)
		{
			DoResize();
		}

		/// <summary>
		/// Does nothing unless auto-fill is on and columns exist. The available width is the form's
		/// width, less the vertical scrollbar when it is visible.
		/// </summary>
		public void DoResize()
		{
			if (companyTradeProperties == null || !companyTradeProperties.ColumnsAutoFill)
			{
				return;
			}
			if (CustomIGrid1.Cols.Count < 1)
			{
				return;
			}
			int availableWidth = Width;
			if (CustomIGrid1.VScrollBar.Visible)
			{
				availableWidth -= CustomIGrid1.VScrollBar.Width;
			}
			int visibleColumns = 0;
			string lastVisibleKey = "";
			foreach (iGCol iGCol in CustomIGrid1.Cols)
			{
				if (iGCol.Visible)
				{
					lastVisibleKey = iGCol.Key;
					visibleColumns++;
				}
			}
			// Width is split evenly across the visible columns, and the last visible column takes
			// the remainder. Width 475 with 4 columns gives 118 each and 475 - 354 = 121 for the
			// last. With no visible columns visibleColumns is 0, and nothing is resized.
			if (visibleColumns == 0)
			{
				return;
			}
			// The division is done in decimal and floored, and the next line gives the last
			// visible column the remainder.
			int columnWidth = (int)System.Math.Floor(availableWidth / (decimal)visibleColumns);
			int width = columnWidth + availableWidth - columnWidth * visibleColumns;
			foreach (iGCol iGCol2 in CustomIGrid1.Cols)
			{
				if (iGCol2.Visible)
				{
					if (iGCol2.Key == lastVisibleKey)
					{
						iGCol2.Width = width;
					}
					else
					{
						iGCol2.Width = columnWidth;
					}
				}
			}
		}

		/// <summary>
		/// Toggles the filter panel open or closed. The icon is then set from UseFilters, so it
		/// shows whether filters are active, not whether the panel is open.
		/// </summary>
		protected void Filter_Click(object sender, System.EventArgs e)
		{
			filterToolbarItem.Checked = !filterToolbarItem.Checked;
			if (filterToolbarItem.Checked)
			{
				pnlTradesFilter.Show();
				pnlTradesFilter.BringToFront();
				pnlTradesFilter.Focus();
			}
			else
			{
				pnlTradesFilter.Hide();
				pnlTradesFilter.SendToBack();
			}
			if (companyTradeProperties.UseFilters)
			{
				filterToolbarItem.ItemImage = Main.CurrentTheme.CompanyTrades_Filter_Selected;
				filterToolbarItem.TextColor = Main.CurrentTheme.AutoHideToolBar_Filter_ForeColor;
				return;
			}
			filterToolbarItem.ItemImage = Main.CurrentTheme.CompanyTrades_Filter_Unselected;
			filterToolbarItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
		}

		/// <summary>
		/// Leaving the panel closes it, but only when it is currently open.
		/// </summary>
		public void PnlFilter_Leave(object sender, System.EventArgs e)
		{
			if (filterToolbarItem.Checked)
			{
				Filter_Click(null, null);
			}
		}

		/// <summary>
		/// Copies the panel's conditions and values into the settings and turns filters on. Closing
		/// the panel through Filter_Click also switches the icon to selected, and UpdateChartData
		/// then reloads history and the subscription with the new filters.
		/// </summary>
		private void BtnApplyFilter_Click(object sender, System.EventArgs e)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.CompanyTradesFilterApplied, "", "");
			companyTradeProperties.UseFilters = true;
			companyTradeProperties.PriceValue = ConversionUtils.ToDouble(pnlTradesFilter.ucTradeFilterItemPrice.Value);
			companyTradeProperties.ToPriceValue = ConversionUtils.ToDouble(pnlTradesFilter.ucTradeFilterItemPrice.ToValue);
			companyTradeProperties.PriceCondition = pnlTradesFilter.ucTradeFilterItemPrice.Condition;
			companyTradeProperties.VolumeValue = ConversionUtils.ToDouble(pnlTradesFilter.ucTradeFilterItemVolume.Value);
			companyTradeProperties.ToVolumeValue = ConversionUtils.ToDouble(pnlTradesFilter.ucTradeFilterItemVolume.ToValue);
			companyTradeProperties.VolumeCondition = pnlTradesFilter.ucTradeFilterItemVolume.Condition;
			companyTradeProperties.ValueValue = ConversionUtils.ToDouble(pnlTradesFilter.ucTradeFilterItemPower.Value);
			companyTradeProperties.ToValueValue = ConversionUtils.ToDouble(pnlTradesFilter.ucTradeFilterItemPower.ToValue);
			companyTradeProperties.ValueCondition = pnlTradesFilter.ucTradeFilterItemPower.Condition;
			companyTradeProperties.SplitValue = ConversionUtils.ToDouble(pnlTradesFilter.ucTradeFilterItemImportance.Value);
			companyTradeProperties.ToSplitValue = ConversionUtils.ToDouble(pnlTradesFilter.ucTradeFilterItemImportance.ToValue);
			companyTradeProperties.SplitCondition = pnlTradesFilter.ucTradeFilterItemImportance.Condition;
			Filter_Click(null, null);
			UpdateChartData(currentSymbol);
		}

		/// <summary>
		/// Turns filters off and resets every condition to Equal and every value to 0. It then
		/// closes the panel, which shows the unselected icon, and reloads unfiltered.
		/// </summary>
		private void BtnCancelFilter_Click(object sender, System.EventArgs e)
		{
			ServerLogger.Instance.LogAction(ServerLogMessageType.CompanyTradesFilterCancled, "", "");
			companyTradeProperties.UseFilters = false;
			companyTradeProperties.PriceCondition = CompanyTradesFilterOperation.Equal;
			companyTradeProperties.VolumeCondition = CompanyTradesFilterOperation.Equal;
			companyTradeProperties.ValueCondition = CompanyTradesFilterOperation.Equal;
			companyTradeProperties.SplitCondition = CompanyTradesFilterOperation.Equal;
			companyTradeProperties.PriceValue = 0;
			companyTradeProperties.VolumeValue = 0;
			companyTradeProperties.ValueValue = 0;
			companyTradeProperties.SplitValue = 0;
			companyTradeProperties.ToValueValue = 0;
			companyTradeProperties.ToSplitValue = 0;
			companyTradeProperties.ToPriceValue = 0;
			companyTradeProperties.ToVolumeValue = 0;
			Filter_Click(null, null);
			UpdateChartData(currentSymbol);
		}

		private void BtnCloseFilter_Click(object sender, System.EventArgs e)
		{
			Filter_Click(null, null);
		}

		/// <summary>
		/// Toggles the historical-date panel the same way Filter_Click toggles the filter panel,
		/// without changing any icon.
		/// </summary>
		protected void HistoricalTrades_Click(object sender, System.EventArgs e)
		{
			historicalTradesToolbarItem.Checked = !historicalTradesToolbarItem.Checked;
			if (historicalTradesToolbarItem.Checked)
			{
				pnlHistoricalTrades.Show();
				pnlHistoricalTrades.BringToFront();
				pnlHistoricalTrades.Focus();
				return;
			}
			pnlHistoricalTrades.Hide();
			pnlHistoricalTrades.SendToBack();
		}

		public void HistoricalTrades_Leave(object sender, System.EventArgs e)
		{
			if (historicalTradesToolbarItem.Checked)
			{
				HistoricalTrades_Click(null, null);
			}
		}

		/// <summary>
		/// Logs a different action depending on the panel's checkbox, stores the historical flag
		/// and date, closes the panel and reloads, so the grid and the live subscription follow the
		/// new mode.
		/// </summary>
		private void BtnHistoricalTrades_Apply(object sender, System.EventArgs e)
		{
			if (pnlHistoricalTrades.chkWatchHistoricalTrades.Checked)
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.CompanyTradesHistoricalDate, "", "");
			}
			else
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.CompanyTradesHistoricalTrade, "", "");
			}
			companyTradeProperties.WatchHistoricalTrades = pnlHistoricalTrades.WatchHistoricalTrades;
			companyTradeProperties.HistoricalTradesDate = pnlHistoricalTrades.HistoricalTradesDate;
			HistoricalTrades_Click(null, null);
			UpdateChartData(currentSymbol);
		}

		private void BtnHistoricalTrades_Close(object sender, System.EventArgs e)
		{
			HistoricalTrades_Click(null, null);
		}

		/// <summary>
		/// Switches back to live trades in both the panel and the settings, then reloads. The
		/// reload shows the loading label, which hides the note bar.
		/// </summary>
		private void CntrlNoteBarClick(object sender, System.EventArgs e)
		{
			pnlHistoricalTrades.WatchHistoricalTrades = false;
			companyTradeProperties.WatchHistoricalTrades = false;
			UpdateChartData(currentSymbol);
		}
        
        /// <summary>
        /// Pairs with the registration at the end of the constructor.
        /// </summary>
        public void MDI_Child_TimeSale_Disposed(object sender, EventArgs e)
        {
            TimeAndSaleTopicService.Instance.UnRegisterSubscriber(this);
        }

        /// <summary>
        /// Attaches the menu to the grid and keeps the summary-bar, auto-fill, columns-summary and
        /// properties items in fields for their handlers.
        /// </summary>
        private void BuildContextMenuSymbol()
		{
			contextMenuSymbol = new ContextMenuSymbolControl(175, this);
			contextMenuSymbol.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuSymbol_Opening);
			CustomIGrid1.ContextMenuStrip = contextMenuSymbol;
			contextMenuSymbol.AddItem_CompanyNameItem();
			contextMenuSymbol.AddItem_OpenInScreenItem();
			contextMenuSymbol.AddItem_BrokerBuyAndSellItem();
			contextMenuSymbol.AddItem_ExportTo(false, true);
			summaryBarMenuItem = contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Show Summary Bar", 69), null, null, new System.EventHandler(ContextMenuSymbol_CompanySummaryBar_Click));
			contextMenuSymbol.AddSeparator();
			columnsAutoFillMenuItem = contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Fill Columns", 67), Main.CurrentTheme.ColumnAutoFill, null, new System.EventHandler(ContextMenuSymbol_ColumnsAutoFill_Click));
			contextMenuSymbol.AddSeparator();
			columnsSummaryMenuItem = contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Show summary on columns", 0), Main.CurrentTheme.Columns_Summary_Icon, null, new System.EventHandler(ContextMenuSymbol_ColumnsSummary_Click));
			contextMenuSymbol.AddSeparator();
			propertiesMenuItem = contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Properties", 12), Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, new System.EventHandler(ContextMenuSymbol_Properties_Click));
		}

		/// <summary>
		/// The summary-bar item's image serves as its check mark and is shown only while the bar is
		/// visible.
		/// </summary>
		private void ContextMenuSymbol_Opening(object sender, CancelEventArgs e)
		{
			if (companyTradeProperties.ShowCompanySummaryBar)
			{
				summaryBarMenuItem.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
				summaryBarMenuItem.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
				return;
			}
			summaryBarMenuItem.ItemImage = null;
			summaryBarMenuItem.ItemHoverImage = null;
		}

		/// <summary>
		/// Turns auto-fill back on and applies it immediately.
		/// </summary>
		private void ContextMenuSymbol_ColumnsAutoFill_Click(object sender, System.EventArgs e)
		{
			companyTradeProperties.ColumnsAutoFill = true;
			DoResize();
		}

		/// <summary>
		/// Toggles the summary bar, logs the change and reloads the grid through Reset.
		/// </summary>
		private void ContextMenuSymbol_CompanySummaryBar_Click(object sender, System.EventArgs e)
		{
			companyTradeProperties.ShowCompanySummaryBar = !companyTradeProperties.ShowCompanySummaryBar;
			cntrlCompanySummaryBar.Visible = companyTradeProperties.ShowCompanySummaryBar;
			if (cntrlCompanySummaryBar.Visible)
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.ShowSummaryBar, "22", "");
			}
			else
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.HideSummaryBar, "22", "");
			}
			Reset();
		}

		private void ContextMenuSymbol_ColumnsSummary_Click(object sender, System.EventArgs e)
		{
			cntrlCustomGridContainer.ChangeColumnsSummaryVisibility();
		}

		private void ContextMenuSymbol_Properties_Click(object sender, System.EventArgs e)
		{
			OpenCompanyTradesPropertiesScreen(null, 0, null);
		}

		void IScreen.PrintPreviewScreen()
		{
			PrintPreviewWindow();
		}

		/// <summary>
		/// Both print paths use the same printing style on the grid.
		/// </summary>
		public override void PrintPreviewWindow()
		{
			printManager.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.Better;
			printManager.PrintPreview(CustomIGrid1);
		}

		void IScreen.PrintScreen()
		{
			PrintWindow();
		}

		public override void PrintWindow()
		{
			printManager.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.Better;
			printManager.Print(CustomIGrid1);
		}

		/// <summary>
		/// Clears the grid only when the screen's company belongs to the market being reset. No
		/// history request is queued here.
		/// </summary>
		void IScreen.OnMarketOpenReset(string marketAbrv)
		{
			if (string.IsNullOrEmpty(CompanySymbol))
			{
				return;
			}
			CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
			if (companyInfo == null)
			{
				return;
			}
			if (companyInfo.Market.Abrv == marketAbrv)
			{
				ClearGrid();
			}
		}

		public void NotesUpdated(string symbol)
		{
			
		}

		/// <summary>
		/// Resets the grid container, then reloads the current symbol.
		/// </summary>
		public void Reset()
		{
			this.cntrlCustomGridContainer.Reset();
			UpdateChartData(CompanySymbol);
		}

		public System.Collections.Generic.List<string> GetSelectedSymbols()
		{
			return new System.Collections.Generic.List<string> { GetCompanySymbol() };
		}

		public string GetCompanySymbol()
		{
			return currentSymbol;
		}

		public AutoLinkColor GetAutoLinkColor()
		{
			return base.AutoLink;
		}

		/// <summary>
		/// Returns the LAST value of the current row, or null when the grid is empty.
		/// </summary>
		public string GetCompanyPrice()
		{
			if (CustomIGrid1.Rows.Count < 1)
			{
				return null;
			}
			return ConversionUtils.ToString(CustomIGrid1.Rows[CustomIGrid1.CurRowIndex].Cells["LAST"].Value);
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
			
		}

		public string GetActiveSymbol()
		{
			return GetCompanySymbol();
		}

		public override bool ShowCloneScreenOption()
		{
			return true;
		}

		/// <summary>
		/// Checks authorization, showing the unauthorized message when it fails, and whether
		/// another screen of this type may open. The copy gets a clone of the current settings
		/// snapshot, so the two screens never share one object. It opens floating, with no
		/// auto-link color.
		/// </summary>
		public override void CloneScreen()
		{
			UnAuthorizedFeatureReason unAuthorizedFeatureReason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CompanyTrades, out unAuthorizedFeatureReason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CompanyTrades, this, unAuthorizedFeatureReason);
				return;
			}
			if (!DockableScreensService.Instance.IsAllowToOpenScreen(Type))
			{
				return;
			}
			clsCompanyTradeProperties properties = (clsCompanyTradeProperties)clsPropertiesReadWrite.CloneProperties(Properties);
			CompanyTradesScreen companyTradesScreen = new CompanyTradesScreen();
			companyTradesScreen.AutoLink = AutoLinkColor.NoColor;
			companyTradesScreen.Properties = properties;
			OpenDockableWindow(companyTradesScreen, DockState.Float);
		}
	}
}
