/*
 * Shows one company's trade counts, volumes or values per row key in a grid and a bar chart. The
 * chart uses the row key as its time axis, and the data comes first from a historical load and
 * then from the live time-and-sale stream. Choosing a symbol runs UpdateChartData, which clears
 * the views, re-subscribes to the stream and queues LoadHistoricalData on the async worker; that
 * work posts its records back to PublishHistoricalData on the UI thread. Live records that arrive
 * before that post wait in pendingRecords and are replayed after the historical ones, and the
 * isDataFilled flag decides which path a record takes. Each record ends in AddRecord and
 * UpdateValue, which add to running sums held in the cells, highlight the cell and add chart
 * points. One properties object holds all settings: LoadReport applies it to columns, series and
 * toolbar, and GetProperties and SetProperties save and restore it.
 */
using Common;
using Common.AsyncWorker;
using Common.Market;
using Common.ServerLogger;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.Printing;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.Toolbar;
using TickerChartDocking.Docking;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.CompanyTradeSummary;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Highlight;
using TickerChartLive.Services.Markets;
using FieldFormatter = Common.FormattingValuesUtilsForLive;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.TimeAndSale;
using TickerChartLive.Views.Controls.ChartControl.BarChart;
using TickerChartLive.Views.Controls.CompanySummary;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Views.Controls.ToolbarTools.Trades;
using TickerChartLive.Views.Dailogs.CompanyTradesSummary;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
using ObtaRia;
using CustomLabel = FenvoVo.CustomControls.CustomLabel;

namespace TickerChartLive.Views.Screens.CompanyTradeSummary
{
	public partial class CompanyTradeSummaryScreen : TCDockContent, IScreen, IContextMenuInfo, ITimeAndSaleSubscriber
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the form's base size and scaling and hooks Disposed, whose handler removes the
		/// screen from the time-and-sale service it joins in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(611, 583);
			this.Font = new Font("", 8f);
			base.Name = "";
			base.ShowInTaskbar = false;
			base.Disposed += this.MDI_Child_CompanyTradeSummary_Disposed;
			base.ResumeLayout(false);
		}

		/// <summary>
		/// The screen type is also the key for the open-screen limit checked in
		/// IsScreenSpecificFeaturesAreAuthorized.
		/// </summary>
		public override ScreenType Type
		{
			get
			{
				return ScreenType.CompanyTradesSummary;
			}
		}

		public override Size DefaultSize
		{
			get
			{
				return new Size(515, 500);
			}
		}

		public override string GetWatchlistID()
		{
			return null;
		}

		/// <summary>
		/// False when the feature is not authorized, or when the open screens of this type already
		/// exceed their limit; true only when both checks pass.
		/// </summary>
		protected override bool IsScreenSpecificFeaturesAreAuthorized
		{
			get
			{
				bool unauthorized = !AuthorizationService.Instance.IsAuthorized(FeatureType.CompanyTradeSummary);
				bool result;
				if (unauthorized)
				{
					result = false;
				}
				else
				{
					if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(this.Type))
					{
						result = false;
					}
					else
					{
						result = true;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Reading returns the stored symbol, but setting does not store it directly.
		/// UpdateChartData stores it only when the company is known, so an unknown symbol shows the
		/// warning and keeps the previous symbol, while the search box still receives the new text.
		/// </summary>
		public string CompanySymbol
		{
			get
			{
				return this.companySymbol;
			}
			set
			{
				this.UpdateChartData(value);
				this.AutoCompleteTextBox.SetSelectedItem(value);
			}
		}

		/// <summary>
		/// Setting the type reloads the report with needInitGrid true, so the visible columns, the
		/// chart series and the dropdown caption all switch to the new type and the data is fetched
		/// again.
		/// </summary>
		public CompanyTradeSummary_Type CompanyTradeSummaryType
		{
			get
			{
				return this.companyTradesSummaryProperties.CompanyTradeSummaryType;
			}
			set
			{
				this.companyTradesSummaryProperties.CompanyTradeSummaryType = value;
				this.LoadReport(this.companyTradesSummaryProperties, true);
			}
		}

		/// <summary>
		/// The persist string is the type name and the window GUID joined by a comma.
		/// </summary>
		protected override string GetPersistString()
		{
			return base.GetType() + "," + base.WindowGUID;
		}

		/// <summary>
		/// A custom title wins. Only when it is empty does the title carry the company info and the
		/// screen caption followed by the current dropdown caption, so a type change needs
		/// UpdateWindowTitle to refresh it, as LoadReport does.
		/// </summary>
		public override IWindowTitleInfo GetWindowTitleInfo()
		{
			CompanyWindowTitleInfo companyWindowTitleInfo = new CompanyWindowTitleInfo();
			companyWindowTitleInfo.Title = new WindowTitleTextItem(this.CustomTitle);
			if (string.IsNullOrEmpty(companyWindowTitleInfo.Title.Text))
			{
				companyWindowTitleInfo.CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(this.companySymbol);
				companyWindowTitleInfo.TitleEndExtraParams.Add(new WindowTitleTextItem(string.Format("{0}{1}: {2}", TcTextTranslation.ArabizingFormText("compnaytradessummary", 1), TcTextTranslation.ArabizingFormText("compnaytradessummary", 21), this.FlatAutoHideToolbarDropDown1.ItemText)));
			}
			return companyWindowTitleInfo;
		}

		/// <summary>
		/// The setter casts, so only a clsCompanyTradeSummaryProperties can be assigned.
		/// </summary>
		public clsProperties Properties
		{
			get
			{
				return this.GetProperties();
			}
			set
			{
				this.SetProperties((clsCompanyTradeSummaryProperties)value);
			}
		}

		/// <summary>
		/// Copies the live window state (GUID, title, tab settings, grid layout, symbol, link
		/// colour and column summary) into the screen's own properties object and returns that
		/// object itself, not a copy, so a caller that keeps it must clone it, as CloneScreen does.
		/// </summary>
		private clsCompanyTradeSummaryProperties GetProperties()
		{
			this.companyTradesSummaryProperties.WindowGUID = base.WindowGUID;
			this.companyTradesSummaryProperties.Title = this.CustomTitle;
			base.GetTabProperties(this.companyTradesSummaryProperties);
			this.companyTradesSummaryProperties.IGridLayout = this.CustomIGrid1.LayoutObject.Text;
			this.companyTradesSummaryProperties.Symbol = this.CompanySymbol;
			this.companyTradesSummaryProperties.AutoLink = base.AutoLink;
			this.companyTradesSummaryProperties.ShowColumnsSummary = this.columnSumarySettingMenuItem.Checked;
			this.columnSumarySettingMenuItem.Checked = this.companyTradesSummaryProperties.ShowColumnsSummary;
			this.companyTradesSummaryProperties.ColumnsSummaryProperties = this.customGridContainerControl.ColumnsSummary.Properties;
			return this.companyTradesSummaryProperties;
		}

		/// <summary>
		/// The grid belongs to the container control; every grid access in the screen goes through
		/// this property.
		/// </summary>
		private CustomGrid CustomIGrid1
		{
			get
			{
				return this.customGridContainerControl.MainGrid;
			}
		}

		/// <summary>
		/// Adopts the given object as the screen's settings, then applies title, link, tab
		/// settings, symbol and control states before LoadReport rebuilds columns, chart and data.
		/// </summary>
		private void SetProperties(clsCompanyTradeSummaryProperties properties)
		{
			this.companyTradesSummaryProperties = properties;
			this.CustomTitle = this.companyTradesSummaryProperties.Title;
			base.AutoLink = this.companyTradesSummaryProperties.AutoLink;
			base.SetTabProperties(this.companyTradesSummaryProperties);
			// The symbol field is set here directly, so the reload in LoadReport, which goes
			// through ResetScreen, uses the restored symbol.
			this.companySymbol = this.companyTradesSummaryProperties.Symbol;
			this.AutoCompleteTextBox.SetSelectedItem(this.companyTradesSummaryProperties.Symbol);
			this.SetControlsProperties();
			this.LoadReport(this.companyTradesSummaryProperties, true);
			// The grid layout is applied after LoadReport. Its flags ignore columns, rows and
			// scroll positions, so it does not undo the column visibility that LoadReport has just
			// set.
			this.CustomIGrid1.LayoutObject.Text = this.companyTradesSummaryProperties.IGridLayout;
			// The summary is switched only when the saved state asks for it;
			// ChangeColumnsSummaryVisibility is the same call the context menu uses to toggle it.
			bool showColumnsSummary = this.companyTradesSummaryProperties.ShowColumnsSummary;
			if (showColumnsSummary)
			{
				this.customGridContainerControl.ChangeColumnsSummaryVisibility();
			}
		}

		/// <summary>
		/// Copies the display settings from properties into the screen's own object. When called
		/// from SetProperties or the type setter, this is the same object. It then rebuilds columns
		/// (only if needInitGrid), sort order, chart series and dropdown caption, and reloads the
		/// data through ResetScreen. The properties dialog passes false, which keeps the current
		/// column visibility.
		/// </summary>
		private void LoadReport(clsCompanyTradeSummaryProperties properties, bool needInitGrid)
		{
			this.companyTradesSummaryProperties.ColumnsSettings = properties.ColumnsSettings;
			this.companyTradesSummaryProperties.ShowTotalBars = properties.ShowTotalBars;
			this.companyTradesSummaryProperties.ShowBuyBars = properties.ShowBuyBars;
			this.companyTradesSummaryProperties.ShowSellBars = properties.ShowSellBars;
			this.companyTradesSummaryProperties.TotalBarsColor = properties.TotalBarsColor;
			this.companyTradesSummaryProperties.BuyBarsColor = properties.BuyBarsColor;
			this.companyTradesSummaryProperties.SellBarsColor = properties.SellBarsColor;
			this.companyTradesSummaryProperties.ShowCompanySummaryBar = properties.ShowCompanySummaryBar;
			// Column visibility is reset only on request, because UpdateVisibleColumnsOnGrid also
			// clears every row.
			if (needInitGrid)
			{
				this.UpdateVisibleColumnsOnGrid();
			}
			// The sort is rebuilt to a single descending entry on each load; AddRecord tells the
			// sorter about each new row so the row takes its place in that order.
			this.realtimeSorter.SortGrid.SortObject.Clear();
			this.realtimeSorter.SortGrid.SortObject.Add(100);
			this.realtimeSorter.SortGrid.SortObject[0].SortOrder = iGSortOrder.Descending;
			this.barChartControl.InitChart(X_AxisValueType.Time, LegendStyle.Row, Docking.Top);
			CompanyTradeSummary_Type companyTradeSummaryType = this.companyTradesSummaryProperties.CompanyTradeSummaryType;
			CompanyTradeSummary_Type companyTradeSummary_Type = companyTradeSummaryType;
			// Each summary type has its own set of three series (total, buy, sell), with
			// translated captions and the colours from the properties, under the keys that the
			// show/hide items read.
			if (companyTradeSummary_Type != CompanyTradeSummary_Type.TotalTrades)
			{
				if (companyTradeSummary_Type != CompanyTradeSummary_Type.TotalVolumes)
				{
					if (companyTradeSummary_Type == CompanyTradeSummary_Type.TotalValues)
					{
						this.barChartControl.AddSeries("Totals", TcTextTranslation.ArabizingFormText("compnaytradessummary", 7), this.companyTradesSummaryProperties.TotalBarsColor, X_AxisValueType.Time);
						this.barChartControl.AddSeries("Buys", TcTextTranslation.ArabizingFormText("compnaytradessummary", 8), this.companyTradesSummaryProperties.BuyBarsColor, X_AxisValueType.Time);
						this.barChartControl.AddSeries("Sells", TcTextTranslation.ArabizingFormText("compnaytradessummary", 9), this.companyTradesSummaryProperties.SellBarsColor, X_AxisValueType.Time);
					}
				}
				else
				{
					this.barChartControl.AddSeries("Totals", TcTextTranslation.ArabizingFormText("compnaytradessummary", 4), this.companyTradesSummaryProperties.TotalBarsColor, X_AxisValueType.Time);
					this.barChartControl.AddSeries("Buys", TcTextTranslation.ArabizingFormText("compnaytradessummary", 5), this.companyTradesSummaryProperties.BuyBarsColor, X_AxisValueType.Time);
					this.barChartControl.AddSeries("Sells", TcTextTranslation.ArabizingFormText("compnaytradessummary", 6), this.companyTradesSummaryProperties.SellBarsColor, X_AxisValueType.Time);
				}
			}
			else
			{
				this.barChartControl.AddSeries("Totals", TcTextTranslation.ArabizingFormText("compnaytradessummary", 1), this.companyTradesSummaryProperties.TotalBarsColor, X_AxisValueType.Time);
				this.barChartControl.AddSeries("Buys", TcTextTranslation.ArabizingFormText("compnaytradessummary", 2), this.companyTradesSummaryProperties.BuyBarsColor, X_AxisValueType.Time);
				this.barChartControl.AddSeries("Sells", TcTextTranslation.ArabizingFormText("compnaytradessummary", 3), this.companyTradesSummaryProperties.SellBarsColor, X_AxisValueType.Time);
			}
			// The series Enabled flags come from the properties, which the context-menu toggles
			// also write back, so a reload keeps any series the user hid.
			this.barChartControl.Series["Totals"].Enabled = this.companyTradesSummaryProperties.ShowTotalBars;
			this.barChartControl.Series["Buys"].Enabled = this.companyTradesSummaryProperties.ShowBuyBars;
			this.barChartControl.Series["Sells"].Enabled = this.companyTradesSummaryProperties.ShowSellBars;
			companyTradeSummaryType = this.companyTradesSummaryProperties.CompanyTradeSummaryType;
			companyTradeSummary_Type = companyTradeSummaryType;
			// The dropdown caption uses the same translated texts as its three sub-items, so it
			// matches the chosen entry; a type outside the three leaves it empty.
			if (companyTradeSummary_Type != CompanyTradeSummary_Type.TotalTrades)
			{
				if (companyTradeSummary_Type != CompanyTradeSummary_Type.TotalVolumes)
				{
					if (companyTradeSummary_Type != CompanyTradeSummary_Type.TotalValues)
					{
						this.FlatAutoHideToolbarDropDown1.ItemText = "";
					}
					else
					{
						this.FlatAutoHideToolbarDropDown1.ItemText = TcTextTranslation.ArabizingFormText("compnaytradessummary", 20);
					}
				}
				else
				{
					this.FlatAutoHideToolbarDropDown1.ItemText = TcTextTranslation.ArabizingFormText("compnaytradessummary", 19);
				}
			}
			else
			{
				this.FlatAutoHideToolbarDropDown1.ItemText = TcTextTranslation.ArabizingFormText("compnaytradessummary", 18);
			}
			// The summary bar is shown or hidden from the properties before the reload, so its
			// visibility is right when data arrives.
			this.companySummaryBarControl.Visible = this.companyTradesSummaryProperties.ShowCompanySummaryBar;
			// ResetScreen reloads the current symbol, so every LoadReport also clears the grid and
			// chart and fetches the data again.
			this.ResetScreen();
			base.UpdateWindowTitle();
			// The column summary settings are copied last and pushed into the container's summary
			// control.
			this.companyTradesSummaryProperties.ShowColumnsSummary = properties.ShowColumnsSummary;
			this.companyTradesSummaryProperties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
			this.customGridContainerControl.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;
		}

		/// <summary>
		/// Order matters here. The controls must exist before InitGrid adds columns, and the
		/// default properties must be loaded before SetControlsProperties reads them. The sorter
		/// needs the grid, and the context menu must exist before GetProperties reads its summary
		/// item. Joining the time-and-sale service comes last and is undone by the Disposed
		/// handler.
		/// </summary>
		public CompanyTradeSummaryScreen()
		{
			this.companySymbol = "";
			this.SeparatorAutoComplete = new FlatAutoHideToolbarSeprator();
			this.CustomIGridSyncRoot = new object();
			this.printManager = new iGPrintManager();
			this.BackColor = Main.CurrentTheme.ChildForm_BackColor;
			// Created before any control exists, so pushes that arrive during the first load
			// always have a queue to go into.
			this.pendingRecords = new List<CompanyTradeSummaryRecordInfo>();
			this.InitializeComponent();
			this.InitDesigner();
			// The columns exist before the texts are set: under Mono a text's layout resizes the
			// grid there, and its resize handler sizes the last column.
			this.InitGrid();
			// Until this line companyTradesSummaryProperties is null. DoResize and
			// lblLoadingData_VisibleChanged check for null because a grid resize or a label
			// visibility change can fire earlier, during InitDesigner. New screens start from the
			// stored defaults, which the properties dialog can overwrite with CopyToAllWindows.
			this.companyTradesSummaryProperties = (clsCompanyTradeSummaryProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsCompanyTradeSummaryProperties));
			this.SetControlsDirection();
			this.SetControlsText();
			this.SetControlsProperties();
			this.InitFlatToolbar();
			base.Toolbar = this.CustomAutoHideToolbar1;
			this.realtimeSorter = new iGridSorter(this.CustomIGrid1);
			this.BuildContextMenuSymbol();
			TimeAndSaleTopicService.Instance.RegisterSubscriber(this);
		}

		/// <summary>
		/// Builds the child controls by hand: the grid in the split container's upper panel and the
		/// chart in the lower one, the toolbar and summary bar on top, the note bar and loading
		/// label at the bottom, and the historical-trades panel and warning control above the rest.
		/// </summary>
		private void InitDesigner()
		{
			this.warningMessageControl = new WarningMessageControl(WarningMessageType.AlertWarning);
			this.CustomAutoHideToolbar1 = new CustomAutoHideToolbar();
			this.lblLoadingData = new CustomLabel();
			// Hooked at creation, so the note bar follows every later show or hide of the loading
			// label.
			this.lblLoadingData.VisibleChanged += this.lblLoadingData_VisibleChanged;
			this.splitContainer1 = new SplitContainer();
			this.barChartControl = new BarChartControl();
			this.tradesHistoricalControl = new TradesHistoricalControl();
			this.tradesHistoricalControl.Leave += this.CtrlHistoricalTrades_Leave;
			this.tradesHistoricalControl.ApplyFilter += this.BtnHistoricalTrades_Apply;
			this.tradesHistoricalControl.CloseFilter += this.BtnHistoricalTrades_Close;
			this.noteBarControl = new NoteBarControl();
			// The summary bar is given the form's width at this point; its later size follows from
			// docking to the top.
			this.companySummaryBarControl = new CompanySummaryBarControl(base.Width);
			this.noteBarControl.PerformAction += this.NoteBar_Click;
			this.customGridContainerControl = new CustomGridContainerControl();
			// Layout and the grid and chart initialisation are suspended while the properties are
			// set and resumed at the end, in matching pairs.
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.CustomIGrid1.BeginInit();
			this.barChartControl.BeginInit();
			base.SuspendLayout();
			this.warningMessageControl.BackColor = Main.CurrentTheme.ChildForm_BackColor;
			this.warningMessageControl.Dock = DockStyle.Fill;
			this.warningMessageControl.Message = TcTextTranslation.ArabizingFormText("compnaytradessummary", 22);
			this.CustomAutoHideToolbar1.Dock = DockStyle.Top;
			this.CustomAutoHideToolbar1.Location = new Point(0, 0);
			this.CustomAutoHideToolbar1.Name = "customAutoHideToolbar1";
			this.CustomAutoHideToolbar1.Padding = new Padding(5);
			this.CustomAutoHideToolbar1.Size = new Size(611, 30);
			this.CustomAutoHideToolbar1.TabIndex = 22;
			this.CustomAutoHideToolbar1.TabStop = true;
			this.customGridContainerControl.Dock = DockStyle.Fill;
			this.customGridContainerControl.ColumnsSummary.SummaryCellSettingsOnClick += this.ColumnsSummaryCellSettings_Click;
			this.customGridContainerControl.ColumnsSummaryVisibilityChanged += this.CustomGridContainerColumnsSummaryVisibilityChanged;
			this.CustomIGrid1.ColDividerDoubleClick += this.CustomIGrid1_ColDividerDoubleClick;
			this.CustomIGrid1.ColWidthChanging += this.CustomIGrid1_ColWidthChanging;
			this.CustomIGrid1.Resize += this.CustomIGrid1_Resize;
			this.CustomIGrid1.CellDynamicFormatting += this.IGrid1_CellDynamicFormatting;
			this.CustomIGrid1.BorderStyle = iGBorderStyle.Flat;
			this.CustomIGrid1.Dock = DockStyle.Fill;
			this.CustomIGrid1.Grid_Selection_ForeColor = Color.Empty;
			this.CustomIGrid1.Header.Height = 25;
			this.CustomIGrid1.HotTracking = false;
			// The saved layout text skips columns, rows and scroll positions, which the screen
			// sets itself.
			this.CustomIGrid1.LayoutObject.Flags = (iGLayoutFlags.IgnoreCols | iGLayoutFlags.IgnoreRows | iGLayoutFlags.IgnoreScrollPosH | iGLayoutFlags.IgnoreScrollPosV);
			this.CustomIGrid1.Location = new Point(0, 0);
			this.CustomIGrid1.Name = "CustomIGrid1";
			this.CustomIGrid1.PageCapacity = 300;
			this.CustomIGrid1.SelCellsForeColor = Color.Empty;
			this.CustomIGrid1.SelCellsForeColorNoFocus = Color.Empty;
			this.CustomIGrid1.SelectionMode = iGSelectionMode.MultiExtended;
			this.CustomIGrid1.ShowHorizontalGridlines = true;
			this.CustomIGrid1.ShowVerticalGridlines = true;
			this.CustomIGrid1.SingleClickEdit = true;
			this.CustomIGrid1.Size = new Size(611, 254);
			this.CustomIGrid1.TabIndex = 20;
			this.lblLoadingData.BackColor = Color.Transparent;
			this.lblLoadingData.Dock = DockStyle.Bottom;
			this.lblLoadingData.Location = new Point(0, 565);
			this.lblLoadingData.Name = "lblLoadingData";
			this.lblLoadingData.Size = new Size(611, 18);
			this.lblLoadingData.TabIndex = 21;
			this.lblLoadingData.Text = "...";
			this.lblLoadingData.NonResizableFont = true;
			this.splitContainer1.Dock = DockStyle.Fill;
			this.splitContainer1.Location = new Point(0, 30);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = Orientation.Horizontal;
			this.splitContainer1.Panel1.BackColor = Main.CurrentTheme.ChildForm_BackColor;
			this.splitContainer1.Panel2.BackColor = Main.CurrentTheme.ChildForm_BackColor;
			this.splitContainer1.Panel1.Controls.Add(this.customGridContainerControl);
			this.splitContainer1.Panel2.Controls.Add(this.barChartControl);
			this.splitContainer1.Size = new Size(611, 515);
			this.splitContainer1.SplitterDistance = 254;
			this.splitContainer1.TabIndex = 23;
			this.barChartControl.Dock = DockStyle.Fill;
			this.barChartControl.Location = new Point(0, 0);
			this.barChartControl.Name = "barChartControl";
			this.barChartControl.Size = new Size(611, 257);
			this.barChartControl.TabIndex = 0;
			this.barChartControl.Text = "barChartControl1";
			this.tradesHistoricalControl.HistoricalTradesDate = new DateTime(2015, 4, 29, 17, 21, 47, 786);
			this.tradesHistoricalControl.Location = new Point(0, 27);
			this.tradesHistoricalControl.Name = "tradesHistoricalControl";
			this.tradesHistoricalControl.Size = new Size(609, 120);
			this.tradesHistoricalControl.TabIndex = 25;
			this.tradesHistoricalControl.WatchHistoricalTrades = false;
			this.noteBarControl.Dock = DockStyle.Bottom;
			this.noteBarControl.Location = new Point(0, 545);
			this.noteBarControl.Name = "noteBarControl";
			this.noteBarControl.Size = new Size(611, 20);
			this.noteBarControl.TabIndex = 26;
			this.companySummaryBarControl.Dock = DockStyle.Top;
			this.companySummaryBarControl.Location = new Point(0, 30);
			this.companySummaryBarControl.Name = "companySummaryBarControl";
			this.companySummaryBarControl.Size = new Size(this.CustomIGrid1.Width, 30);
			this.companySummaryBarControl.TabIndex = 25;
			// The add order sets z-order and docking. The last control added is docked first, so
			// the loading label sits at the very bottom with the note bar above it, and the
			// toolbar stays above the summary bar. The warning control, added first, is in front
			// of the others.
			base.Controls.Add(this.warningMessageControl);
			base.Controls.Add(this.tradesHistoricalControl);
			base.Controls.Add(this.splitContainer1);
			base.Controls.Add(this.companySummaryBarControl);
			base.Controls.Add(this.CustomAutoHideToolbar1);
			base.Controls.Add(this.noteBarControl);
			base.Controls.Add(this.lblLoadingData);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.CustomIGrid1.EndInit();
			this.barChartControl.EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Switches to right-to-left only for Arabic; it never switches back.
		/// </summary>
		private void SetControlsDirection()
		{
			bool isArabic = GlobalFlags.IsArabic;
			if (isArabic)
			{
				this.RightToLeft = RightToLeft.Yes;
			}
		}

		/// <summary>
		/// All texts come from the screen's translation section, looked up by index.
		/// </summary>
		private void SetControlsText()
		{
			this.Text = TcTextTranslation.ArabizingFormText("compnaytradessummary", 21);
			this.lblLoadingData.Text = TcTextTranslation.ArabizingFormText("compnaytradessummary", 7);
			this.noteBarControl.NoteMessage = TcTextTranslation.ArabizingFormText("compnaytradessummary", 15);
			this.noteBarControl.ActionMessage = TcTextTranslation.ArabizingFormText("compnaytradessummary", 16);
		}

		/// <summary>
		/// Puts the panels back into their hidden start state and copies the historical-trades
		/// choice and the summary-bar visibility from the properties; it runs at construction and
		/// again from SetProperties.
		/// </summary>
		protected void SetControlsProperties()
		{
			this.splitContainer1.BackColor = Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor;
			this.lblLoadingData.BackColor = Main.CurrentTheme.Others_LoadingData_BackColor;
			this.lblLoadingData.LabelForeColor = Main.CurrentTheme.Others_LoadingData_TextColor;
			this.tradesHistoricalControl.Visible = false;
			this.tradesHistoricalControl.Location = new Point(1, 31);
			this.tradesHistoricalControl.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
			this.lblLoadingData.Visible = false;
			this.noteBarControl.Visible = false;
			this.tradesHistoricalControl.WatchHistoricalTrades = this.companyTradesSummaryProperties.WatchHistoricalTrades;
			this.tradesHistoricalControl.HistoricalTradesDate = this.companyTradesSummaryProperties.HistoricalTradesDate;
			this.companySummaryBarControl.Visible = this.companyTradesSummaryProperties.ShowCompanySummaryBar;
		}

		/// <summary>
		/// A click on a column-summary cell opens the properties dialog on its ColumnsSummary tab,
		/// at that row and column.
		/// </summary>
		private void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
		{
			this.OpenCompanyTradeSummaryPropertiesScreen("ColumnsSummary", rowIndex, colKey);
		}

		/// <summary>
		/// Keeps the menu item's check mark in step with the container: each change of visibility
		/// flips it once, whichever way the change was made.
		/// </summary>
		private void CustomGridContainerColumnsSummaryVisibilityChanged()
		{
			this.columnSumarySettingMenuItem.Checked = !this.columnSumarySettingMenuItem.Checked;
		}

		private void CustomIGrid1_Resize(object sender, EventArgs e)
		{
			this.DoResize();
		}

		/// <summary>
		/// Colours cells as they are painted. A cell whose AuxValue holds the string True is in a
		/// highlight fade and keeps the colours OnFadeCell gave it. Other cells use the column's
		/// own setting, then the column's theme colour, and a theme colour outside the four handled
		/// leaves the default grid colours. Rows alternate: for rowIndex 3, 3 % 2 is 1 and the Odd
		/// colours apply; row 0 takes the Even ones.
		/// </summary>
		private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
		{
			iGCell cell = this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			bool isHighlighted = cell.AuxValue != null && cell.AuxValue is string && ConversionUtils.ToString(cell.AuxValue) == Boolean.TrueString;
			if (!isHighlighted)
			{
				int rowIndex = e.RowIndex;
				e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
				e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
				clsMarketWatchColumnColor clsMarketWatchColumnColor = this.companyTradesSummaryProperties.ColumnsSettings.ColumnDefaults(cell.ColKey);
				if (clsMarketWatchColumnColor == null)
				{
					// The theme colour is turned into an odd/even colour pair from the application
					// grid colours, so both lookups end in the same shape below.
					ColumnColor themeColor = AvailableColumnsService.Instance.GetColumnInfo(cell.ColKey, true).ThemeColor;
					ColumnColor columnColor = themeColor;
					ColumnColor columnColor2 = columnColor;
					if (columnColor2 != ColumnColor.DefaultColor)
					{
						if (columnColor2 != ColumnColor.UpColor)
						{
							if (columnColor2 != ColumnColor.DownColor)
							{
								if (columnColor2 == ColumnColor.PriceColor)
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
				if (clsMarketWatchColumnColor != null)
				{
					e.ForeColor = ((rowIndex % 2 != 0) ? clsMarketWatchColumnColor.Odd_ForeColor : clsMarketWatchColumnColor.Even_ForeColor);
					e.BackColor = ((rowIndex % 2 != 0) ? clsMarketWatchColumnColor.Odd_BackColor : clsMarketWatchColumnColor.Even_BackColor);
				}
			}
		}

		/// <summary>
		/// PublishHistoricalData hides the loading label when data arrives. Hiding it shows the
		/// note bar only while a historical day is watched, with the date put in place of the
		/// placeholder in the note text; showing the label hides the note bar.
		/// </summary>
		private void lblLoadingData_VisibleChanged(object sender, EventArgs e)
		{
			if (!this.lblLoadingData.Visible)
			{
				// The properties can still be null when the label changes during construction.
				if (this.companyTradesSummaryProperties != null)
				{
					this.noteBarControl.Visible = this.companyTradesSummaryProperties.WatchHistoricalTrades;
					this.noteBarControl.NoteMessage = TcTextTranslation.ArabizingFormText("compnaytradessummary", 15).Replace("### date ###", ConversionUtils.ToString(this.companyTradesSummaryProperties.HistoricalTradesDate, Boolean.FalseString));
				}
				else
				{
					this.noteBarControl.Visible = false;
				}
			}
			else
			{
				this.noteBarControl.Visible = false;
			}
		}

		/// <summary>
		/// A manual column resize, by double-clicking a divider or by dragging, turns auto-fill off
		/// so DoResize stops overriding the widths; the context-menu item turns it back on.
		/// </summary>
		private void CustomIGrid1_ColDividerDoubleClick(object sender, iGColDividerDoubleClickEventArgs e)
		{
			this.companyTradesSummaryProperties.ColumnsAutoFill = false;
		}

		private void CustomIGrid1_ColWidthChanging(object sender, iGColWidthEventArgs e)
		{
			this.companyTradesSummaryProperties.ColumnsAutoFill = false;
		}

		/// <summary>
		/// Paired with RegisterSubscriber in the constructor, so a closed screen no longer receives
		/// pushes.
		/// </summary>
		public void MDI_Child_CompanyTradeSummary_Disposed(object sender, EventArgs e)
		{
			TimeAndSaleTopicService.Instance.UnRegisterSubscriber(this);
		}

		/// <summary>
		/// Builds the toolbar: a dropdown whose three sub-items carry the summary type in their
		/// Tag, then the historical-trades button, then the company search box, with separators
		/// between them.
		/// </summary>
		private void InitFlatToolbar()
		{
			bool isArabic = GlobalFlags.IsArabic;
			if (isArabic)
			{
				this.CustomAutoHideToolbar1.RightToLeft = RightToLeft.Yes;
			}
			this.FlatAutoHideToolbarDropDown1 = new FlatAutoHideToolbarItem();
			this.FlatAutoHideToolbarDropDown1.ItemText = "";
			this.FlatAutoHideToolbarDropDown1.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			this.FlatAutoHideToolbarDropDown1.ItemFont = Main.CurrentTheme.NormalFont;
			this.FlatAutoHideToolbarDropDown1.ItemImage = Main.CurrentTheme.MarketWatch_ContextMenu_OpenTradesSummaryImage;
			isArabic = GlobalFlags.IsArabic;
			if (isArabic)
			{
				this.FlatAutoHideToolbarDropDown1.RightToLeft = RightToLeft.Yes;
			}
			this.CustomAutoHideToolbar1.Controls.Add(this.FlatAutoHideToolbarDropDown1);
			this.FlatAutoHideToolbarDropDown1.AddSubItem(TcTextTranslation.ArabizingFormText("compnaytradessummary", 18), CompanyTradeSummary_Type.TotalTrades, new EventHandler(this.CompanyTradeSummaryType_MBI_SelectedValueChanged), null);
			this.FlatAutoHideToolbarDropDown1.AddSubItem(TcTextTranslation.ArabizingFormText("compnaytradessummary", 19), CompanyTradeSummary_Type.TotalVolumes, new EventHandler(this.CompanyTradeSummaryType_MBI_SelectedValueChanged), null);
			this.FlatAutoHideToolbarDropDown1.AddSubItem(TcTextTranslation.ArabizingFormText("compnaytradessummary", 20), CompanyTradeSummary_Type.TotalValues, new EventHandler(this.CompanyTradeSummaryType_MBI_SelectedValueChanged), null);
			FlatAutoHideToolbarSeprator flatAutoHideToolbarSeprator = new FlatAutoHideToolbarSeprator();
			this.CustomAutoHideToolbar1.Controls.Add(flatAutoHideToolbarSeprator);
			this.FlatAutoHideToolbarButton1 = new FlatAutoHideToolbarItem();
			this.FlatAutoHideToolbarButton1.ItemText = TcTextTranslation.ArabizingFormText("compnaytradessummary", 17);
			this.FlatAutoHideToolbarButton1.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			this.FlatAutoHideToolbarButton1.ItemFont = Main.CurrentTheme.NormalFont;
			this.FlatAutoHideToolbarButton1.ItemImage = Main.CurrentTheme.CompanyTrades_Calender;
			this.FlatAutoHideToolbarButton1.Click += this.HistoricalTrades_Click;
			isArabic = GlobalFlags.IsArabic;
			if (isArabic)
			{
				this.FlatAutoHideToolbarButton1.RightToLeft = RightToLeft.Yes;
			}
			this.CustomAutoHideToolbar1.Controls.Add(this.FlatAutoHideToolbarButton1);
			this.CustomAutoHideToolbar1.Controls.Add(this.SeparatorAutoComplete);
			this.AutoCompleteTextBox = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.None);
			this.AutoCompleteTextBox.IsStreched = true;
			isArabic = GlobalFlags.IsArabic;
			if (isArabic)
			{
				this.AutoCompleteTextBox.RightToLeft = RightToLeft.Yes;
			}
			this.AutoCompleteTextBox.Width = 220;
			this.AutoCompleteTextBox.DefaultText = TcTextTranslation.ArabizingFormText("compnaytradessummary", 46);
			// A company picked in the search box comes back through TBI_Item_selected and the
			// CompanySymbol setter.
			this.AutoCompleteTextBox.ItemSelected += this.TBI_Item_selected;
			this.CustomAutoHideToolbar1.Controls.Add(this.AutoCompleteTextBox);
		}

		/// <summary>
		/// The sender's Tag is the type set by AddSubItem in InitFlatToolbar. The choice is logged
		/// by type name and then applied through the CompanyTradeSummaryType setter, which reloads
		/// the report.
		/// </summary>
		private void CompanyTradeSummaryType_MBI_SelectedValueChanged(object sender, EventArgs e)
		{
			CompanyTradeSummary_Type companyTradeSummary_Type = (CompanyTradeSummary_Type)((FlatToolbarSubItem)sender).Tag;
			string typeName = companyTradeSummary_Type.ToString();
			if (typeName == "TotalTrades")
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.CompanyTradeSummary_TradesChanged, "", "");
			}
			else if (typeName == "TotalVolumes")
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.CompanyTradeSummary_VolumesChanged, "", "");
			}
			else if (typeName == "TotalValues")
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.CompanyTradeSummary_ValuesChanged, "", "");
			}
			this.CompanyTradeSummaryType = companyTradeSummary_Type;
		}

		/// <summary>
		/// Toggles the historical-trades panel with the button's check state. The Leave, Apply and
		/// Close handlers call it with null arguments to close the panel, so it must not use sender
		/// or e.
		/// </summary>
		protected void HistoricalTrades_Click(object sender, EventArgs e)
		{
			this.FlatAutoHideToolbarButton1.Checked = !this.FlatAutoHideToolbarButton1.Checked;
			bool @checked = this.FlatAutoHideToolbarButton1.Checked;
		    if (@checked)
			{
				this.tradesHistoricalControl.Show();
				// Brought to the front because the panel sits over the grid area and would
				// otherwise be hidden by the docked controls.
				this.tradesHistoricalControl.BringToFront();
				this.tradesHistoricalControl.Focus();
			}
			else
			{
				this.tradesHistoricalControl.Hide();
				this.tradesHistoricalControl.SendToBack();
			}
		}

		/// <summary>
		/// Leaving the panel closes it, but only if it is open, because a call while it is closed
		/// would open it.
		/// </summary>
		public void CtrlHistoricalTrades_Leave(object sender, EventArgs e)
		{
			bool @checked = this.FlatAutoHideToolbarButton1.Checked;
		    if (@checked)
			{
				this.HistoricalTrades_Click(null, null);
			}
		}

		/// <summary>
		/// The panel's choice is stored in the properties before the reload. LoadHistoricalData
		/// reads the date and flag from there, and TimeAndSaleSymbols drops the live subscription
		/// while a historical day is watched.
		/// </summary>
		private void BtnHistoricalTrades_Apply(object sender, EventArgs e)
		{
			bool watchHistoricalTrades = this.tradesHistoricalControl.WatchHistoricalTrades;
			if (watchHistoricalTrades)
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.CompanyTradeSummary_WatchHistoricalTradesEnabled, "", "");
			}
			else
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.CompanyTradeSummary_WatchHistoricalTradesDisabled, "", "");
			}
			this.companyTradesSummaryProperties.WatchHistoricalTrades = this.tradesHistoricalControl.WatchHistoricalTrades;
			this.companyTradesSummaryProperties.HistoricalTradesDate = this.tradesHistoricalControl.HistoricalTradesDate;
			this.HistoricalTrades_Click(null, null);
			this.UpdateChartData(this.companySymbol);
		}

		private void BtnHistoricalTrades_Close(object sender, EventArgs e)
		{
			this.HistoricalTrades_Click(null, null);
		}

		/// <summary>
		/// The note bar's action returns to live data. The flag is cleared in both the panel and
		/// the properties before the reload, so both the request and the subscription follow the
		/// live path.
		/// </summary>
		private void NoteBar_Click(object sender, EventArgs e)
		{
			this.tradesHistoricalControl.WatchHistoricalTrades = false;
			this.companyTradesSummaryProperties.WatchHistoricalTrades = false;
			this.UpdateChartData(this.companySymbol);
		}

		/// <summary>
		/// Central reload for a symbol. An unknown company only shows the warning and changes
		/// nothing else. Otherwise the views are cleared and the symbol stored, and isDataFilled is
		/// reset so live pushes queue up in pendingRecords. The service is then told to read
		/// TimeAndSaleSymbols again. Indexes and the two named markets get no historical request
		/// and show the warning instead; all others queue LoadHistoricalData on the async worker
		/// and show the loading label until PublishHistoricalData hides it.
		/// </summary>
		private void UpdateChartData(string newSymbol)
		{
			this.warningMessageControl.Visible = false;
			CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(newSymbol);
			if (companyInfo == null)
			{
				this.warningMessageControl.Visible = true;
				this.warningMessageControl.Message = TcTextTranslation.ArabizingFormText("compnaytradessummary", 22);
			}
			else
			{
				this.companySummaryBarControl.CompanySymbol = newSymbol;
				this.CustomIGrid1.Rows.Clear();
				this.barChartControl.ClearData();
				this.companySymbol = newSymbol;
				this.isDataFilled = false;
				base.UpdateWindowTitle();
				// Called after the symbol is stored, because the service reads the new symbol
				// through TimeAndSaleSymbols.
				TimeAndSaleTopicService.Instance.SubscribedTopicsUpdated(this);
				bool noHistoricalLoad = MarketsInfoService.Instance.IsIndex(newSymbol) || companyInfo.Market.Abrv == "StatisticalArbitrage" || companyInfo.Market.Abrv == "Syntheticinstruments";
				if (!noHistoricalLoad)
				{
					// The request ID is built from the window GUID, so every reload of this window
					// uses the same ID.
					string subRequestID = this.WindowGUID + "_LoadHistoricalData";
					this.loadHistoricalDataRequestInfo = new clsRequestInfo(subRequestID);
					this.loadHistoricalDataRequestInfo.MethodName = this.LoadHistoricalData;
					// The parameters carry the screen and the symbol; LoadHistoricalData reads the
					// symbol from index 1.
					this.loadHistoricalDataRequestInfo.Parameters = new object[]
					{
						this,
						newSymbol
					};
					AsyncWorker.GetInstance.AddRequest(subRequestID, this.loadHistoricalDataRequestInfo);
					this.lblLoadingData.Visible = true;
					this.customGridContainerControl.ColumnsSummary.Properties = this.companyTradesSummaryProperties.ColumnsSummaryProperties;
				}
				else
				{
					this.warningMessageControl.Visible = true;
					this.warningMessageControl.Message = TcTextTranslation.ArabizingFormText("compnaytradessummary", 22);
				}
			}
		}

		/// <summary>
		/// Adds every column that any summary type can show, all hidden; UpdateVisibleColumnsOnGrid
		/// later shows the set for the current type. Gridline and selection colours come from the
		/// application-wide grid colours.
		/// </summary>
		private void InitGrid()
		{
			this.CustomIGrid1.RowHeader.Visible = false;
			string[] allColumns = CompanyTradeSummaryVisibleColumns.GetAllColumns();
			for (int i = 0; i < allColumns.Length; i++)
			{
				string columnKey = allColumns[i];
				AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo(columnKey, true);
				iGCol iGCol = this.CustomIGrid1.AddDefaultColumn(columnKey, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, false, false);
				iGCol.Visible = false;
			}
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
		/// Rows are cleared first because AddRecord only sums into visible columns, so rows built
		/// under another column set would hold partial values; LoadReport reloads the data
		/// afterwards.
		/// </summary>
		private void UpdateVisibleColumnsOnGrid()
		{
			this.CustomIGrid1.Rows.Clear();
			foreach (iGCol iGCol in this.CustomIGrid1.Cols)
			{
				iGCol.Visible = false;
			}
			string[] visibleColumns = CompanyTradeSummaryVisibleColumns.GetVisibleColumns(this.companyTradesSummaryProperties.CompanyTradeSummaryType);
            foreach(string key in visibleColumns)
			{
				this.CustomIGrid1.Cols[key].Visible = true;
			}
		}

		/// <summary>
		/// Auto-fill splits the window width, less the vertical scrollbar when it is shown, into
		/// four. Every column gets the quarter, and the last column in the collection takes the
		/// rest, which absorbs the rounding. For a width of 611 with no scrollbar, each column is
		/// 152 and the last is 611 - 456 = 155.
		/// </summary>
		private void DoResize()
		{
			bool noAutoFill = this.companyTradesSummaryProperties == null || !this.companyTradesSummaryProperties.ColumnsAutoFill;
			if (!noAutoFill)
			{
				int availableWidth = base.Width;
				bool visible = this.CustomIGrid1.VScrollBar.Visible;
				if (visible)
				{
					availableWidth -= this.CustomIGrid1.VScrollBar.Width;
				}
				int columnWidth = availableWidth / 4;
				int width = availableWidth - columnWidth * 3;
				foreach (iGCol iGCol in this.CustomIGrid1.Cols)
				{
					iGCol.Width = columnWidth;
				}
				this.CustomIGrid1.Cols[this.CustomIGrid1.Cols.Count - 1].Width = width;
			}
		}

		/// <summary>
		/// The dialog works on a clone, so Cancel leaves the screen untouched. On OK the result is
		/// applied without resetting columns, and CopyToAllWindows also saves it as the default
		/// that new screens read in their constructor.
		/// </summary>
		private void OpenCompanyTradeSummaryPropertiesScreen(string currentTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
		{
			CompanyTradeSummaryPropertiesDialog companyTradeSummaryPropertiesDialog = new CompanyTradeSummaryPropertiesDialog((clsCompanyTradeSummaryProperties)clsPropertiesReadWrite.CloneProperties(this.companyTradesSummaryProperties));
			if (currentTab != null)
			{
				companyTradeSummaryPropertiesDialog.CurrentTab = currentTab;
			}
			// Only the ColumnsSummary tab takes a starting row and column.
			if (currentTab == "ColumnsSummary")
			{
				companyTradeSummaryPropertiesDialog.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
				companyTradeSummaryPropertiesDialog.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
			}
			if (companyTradeSummaryPropertiesDialog.ShowDialog(this) == DialogResult.OK)
			{
				clsCompanyTradeSummaryProperties properties = companyTradeSummaryPropertiesDialog.Properties;
				this.LoadReport(properties, false);
				if (companyTradeSummaryPropertiesDialog.ApplyProperties == ApplyPropertiesTo.CopyToAllWindows)
				{
					clsProperties properties2 = properties;
					clsPropertiesReadWrite.WriteDefaultProperties(ref properties2);
				}
			}
		}

		public HashSet<string> TimeAndSaleSymbols()
		{
			bool watchHistoricalTrades = this.companyTradesSummaryProperties.WatchHistoricalTrades;
			HashSet<string> result;
			if (watchHistoricalTrades)
			{
				result = new HashSet<string>();
			}
			else
			{
				if (!string.IsNullOrEmpty(this.CompanySymbol) && this.CompanySymbol.EndsWith("@I"))
				{
					result = new HashSet<string>();
				}
				else
				{
					HashSet<string> hashSet = new HashSet<string>();
					hashSet.Add(this.CompanySymbol);
					result = hashSet;
				}
			}
			return result;
		}

		public TimeAndSaleFilterInfo TimeAndSaleAppliedFilterDetails()
		{
			return null;
		}

		/// <summary>
		/// Receives batches of live trades. Nothing happens once the screen is disposed or before
		/// its handle exists. Messages for another topic, or with no company, are only logged
		/// locally. The rest become records: before the historical load is published they are
		/// queued in pendingRecords, and after it they go straight to AddRecord.
		/// </summary>
		public void PushTimeAndSaleUpdates(List<TimeAndSaleStreamerMessageInfo> updates)
		{
			bool isDisposed = base.IsDisposed;
			if (!isDisposed)
			{
				bool isHandleCreated = base.IsHandleCreated;
				if (isHandleCreated)
				{
					foreach (TimeAndSaleStreamerMessageInfo timeAndSaleStreamerMessageInfo in updates)
					{
						// A topic for another symbol can still arrive just after a switch, before
						// the service has taken up the new subscription.
						if (timeAndSaleStreamerMessageInfo.Topic.TopicWithoutMode != this.CompanySymbol)
						{
							string msg = string.Format("Screen {0} | CompanySymbol {1} | Update Topic {2}", base.Name, this.CompanySymbol, timeAndSaleStreamerMessageInfo.Topic.FullTopic);
							ServerLogger.Instance.LogInfoLocally(msg);
						}
						else
						{
							if (timeAndSaleStreamerMessageInfo.Company == null)
							{
								string msg2 = string.Format("Screen {0} | CompanyService Can't find info | Update Topic {1}", base.Name, timeAndSaleStreamerMessageInfo.Topic.FullTopic);
								ServerLogger.Instance.LogInfoLocally(msg2);
							}
							else
							{
								CompanyTradeSummaryRecordInfo companyTradeSummaryRecordInfo = new CompanyTradeSummaryRecordInfo(timeAndSaleStreamerMessageInfo);
								bool historicalTradesFilled = this.isDataFilled;
								if (historicalTradesFilled)
								{
									this.AddRecord(companyTradeSummaryRecordInfo);
								}
								else
								{
									this.pendingRecords.Add(companyTradeSummaryRecordInfo);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs on the async worker. It asks the trades-summary service for the company's data,
		/// adding the historical date when one is watched, and keeps the records only on success.
		/// The finally block posts the list back to the UI thread with BeginInvoke; the list is
		/// empty on any failure, so the loading label is still hidden and queued live records still
		/// replayed. The post is skipped when the window has no handle or is disposed.
		/// </summary>
		private void LoadHistoricalData(object[] parms)
		{
			List<CompanyTradeSummaryRecordInfo> records = new List<CompanyTradeSummaryRecordInfo>();
			try
			{
				string symbol = ConversionUtils.ToString(parms[1]);
				CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
				if (companyInfo != null)
				{
					CompanyTradesSummaryRequsetInfo companyTradesSummaryRequsetInfo = new CompanyTradesSummaryRequsetInfo();
					companyTradesSummaryRequsetInfo.Company = companyInfo;
					// The properties are read here on the worker, which is why the Apply and
					// NoteBar handlers store the flag and date before starting the reload.
					bool watchHistoricalTrades = this.companyTradesSummaryProperties.WatchHistoricalTrades;
					if (watchHistoricalTrades)
					{
						companyTradesSummaryRequsetInfo.HistoricalTradesDate = new DateTime?(this.companyTradesSummaryProperties.HistoricalTradesDate);
					}
					LoaderResponse<List<CompanyTradeSummaryRecordInfo>> historicalCompanyTradesSummaryData = CompanyTradesSummaryService.Instance.GetHistoricalCompanyTradesSummaryData(companyTradesSummaryRequsetInfo);
					bool isSuccess = historicalCompanyTradesSummaryData.IsSuccess;
					if (isSuccess)
					{
						records = historicalCompanyTradesSummaryData.Data;
					}
				}
			}
			finally
			{
				if (base.IsHandleCreated && !base.IsDisposed)
				{
					base.BeginInvoke(new CompanyTradeSummaryScreen.interfaceUpdateDataChart(this.PublishHistoricalData), new object[]
					{
						records
					});
				}
			}
		}

		/// <summary>
		/// Runs on the UI thread through the delegate posted by LoadHistoricalData. The views are
		/// cleared again, then the historical records are added, followed by the live records
		/// queued during the load. Hiding the loading label also updates the note bar through
		/// lblLoadingData_VisibleChanged.
		/// </summary>
		private void PublishHistoricalData(List<CompanyTradeSummaryRecordInfo> records)
		{
			bool handleUnavailable = !base.IsHandleCreated || base.IsDisposed;
			if (!handleUnavailable)
			{
				try
				{
					this.CustomIGrid1.Rows.Clear();
					this.barChartControl.ClearData();
					this.lblLoadingData.Visible = false;
					foreach (CompanyTradeSummaryRecordInfo companyTradeSummaryRecordInfo in records)
					{
						this.AddRecord(companyTradeSummaryRecordInfo);
					}
					foreach(var pendingRecord in this.pendingRecords)
					{
						this.AddRecord(pendingRecord);
					}
				}
				catch (Exception ex)
				{
					ServerLogger.Instance.LogError(ex, new object[0]);
				}
				finally
				{
					this.pendingRecords.Clear();
					this.isDataFilled = true;
					bool columnsAutoFill = this.companyTradesSummaryProperties.ColumnsAutoFill;
					if (columnsAutoFill)
					{
						this.DoResize();
					}
				}
			}
		}

		/// <summary>
		/// Adds one record's counts to its row and creates the row when its key is new. Values add
		/// to what the row already holds, so several records with the same key sum up. Only visible
		/// columns are touched, the work runs under CustomIGridSyncRoot, and errors are logged, not
		/// thrown.
		/// </summary>
		private void AddRecord(CompanyTradeSummaryRecordInfo record)
		{
			object customIGridSyncRoot = this.CustomIGridSyncRoot;
			lock (customIGridSyncRoot)
			{
				try
				{
					if (!this.CustomIGrid1.Rows.KeyExists(record.Key))
					{
						// A new row gets the placeholder in every cell so columns without data
						// show it; the Key cell is then filled and the sorter told, which places
						// the row in the sort order.
						iGRow iGRow = this.CustomIGrid1.Rows.Add();
						iGRow.Key = record.Key;
						IEnumerator enumerator = iGRow.Cells.GetEnumerator();
						using (enumerator as IDisposable)
						{
							while (enumerator.MoveNext())
							{
								object rowCell = enumerator.Current;
								((iGCell)rowCell).Value = "...";
							}
						}
						iGRow.Cells["Key"].Value = record.Key;
						this.realtimeSorter.CellValueChanged(iGRow.Cells["Key"], null);
					}
					// Total columns add the in and out parts together: a record with 4 InTrades
					// and 6 OutTrades adds 10 to TradeCount, 4 to InTrades and 6 to OutTrades,
					// when all three are visible.
					if (this.CustomIGrid1.Cols.KeyExists("TradeCount") && this.CustomIGrid1.Cols["TradeCount"].Visible)
					{
						this.UpdateValue(record.Key, "TradeCount", ConversionUtils.ToString(record.OutTrades + record.InTrades));
					}
					if (this.CustomIGrid1.Cols.KeyExists("Volume") && this.CustomIGrid1.Cols["Volume"].Visible)
					{
						this.UpdateValue(record.Key, "Volume", ConversionUtils.ToString(record.OutVolume + record.InVolume));
					}
					if (this.CustomIGrid1.Cols.KeyExists("TradeTotalValue") && this.CustomIGrid1.Cols["TradeTotalValue"].Visible)
					{
						this.UpdateValue(record.Key, "TradeTotalValue", ConversionUtils.ToString(record.OutValue + record.InValue));
					}
					if (this.CustomIGrid1.Cols.KeyExists("InTrades") && this.CustomIGrid1.Cols["InTrades"].Visible)
					{
						this.UpdateValue(record.Key, "InTrades", ConversionUtils.ToString(record.InTrades));
					}
					if (this.CustomIGrid1.Cols.KeyExists("InVolume") && this.CustomIGrid1.Cols["InVolume"].Visible)
					{
						this.UpdateValue(record.Key, "InVolume", ConversionUtils.ToString(record.InVolume));
					}
					if (this.CustomIGrid1.Cols.KeyExists("InValue") && this.CustomIGrid1.Cols["InValue"].Visible)
					{
						this.UpdateValue(record.Key, "InValue", ConversionUtils.ToString(record.InValue));
					}
					if (this.CustomIGrid1.Cols.KeyExists("OutTrades") && this.CustomIGrid1.Cols["OutTrades"].Visible)
					{
						this.UpdateValue(record.Key, "OutTrades", ConversionUtils.ToString(record.OutTrades));
					}
					if (this.CustomIGrid1.Cols.KeyExists("OutVolume") && this.CustomIGrid1.Cols["OutVolume"].Visible)
					{
						this.UpdateValue(record.Key, "OutVolume", ConversionUtils.ToString(record.OutVolume));
					}
					if (this.CustomIGrid1.Cols.KeyExists("OutValue") && this.CustomIGrid1.Cols["OutValue"].Visible)
					{
						this.UpdateValue(record.Key, "OutValue", ConversionUtils.ToString(record.OutValue));
					}
				}
				catch (Exception ex)
				{
					ServerLogger.Instance.LogError(ex, new object[0]);
				}
			}
		}

		/// <summary>
		/// Keeps the running sum as a number in AuxValue2 and shows its formatted text in Value. If
		/// the cell holds 5 and 3 arrives, AuxValue2 becomes 8 and Value the formatted 8. The cell
		/// is then highlighted, and a chart point is added from the formatted value.
		/// </summary>
		private void UpdateValue(string rowKey, string colKey, string newValue)
		{
			iGCell iGCell = this.CustomIGrid1.Cells[rowKey, colKey];
			// A cell with no sum yet, such as one just given the placeholder, starts from 0.
			double previousSum = (iGCell.AuxValue2 != null) ? ConversionUtils.ToDouble(ConversionUtils.ToString(iGCell.AuxValue2)) : 0.0;
			iGCell.AuxValue2 = previousSum + ConversionUtils.ToDouble(newValue);
			iGCell.Value = FieldFormatter.Instance.FormatField(colKey, ConversionUtils.ToString(iGCell.AuxValue2), this.companySymbol);
			this.UpdatePriceHighlightColor(rowKey, colKey, true);
			this.AddPointToChart(colKey, rowKey, ConversionUtils.ToString(iGCell.Value));
		}

		/// <summary>
		/// Maps a grid column to a chart series (the In columns to Buys, the Out columns to Sells)
		/// and adds a point at the row's key. Columns not listed add no point.
		/// </summary>
		private void AddPointToChart(string colKey, string xValue, string yValue)
		{
			// The row key becomes the X value, and the formatted cell text is parsed back into the
			// Y value.
			double xValue2 = ConversionUtils.ToDouble_WithHandlingSpecificValues(xValue);
			double yValue2 = ConversionUtils.ToDouble_WithHandlingSpecificValues(yValue);
			switch (colKey)
			{
			case "OutTrades":
			case "OutVolume":
			case "OutValue":
				this.barChartControl.AddPoint("Sells", xValue2, yValue2, true, TcTextTranslation.ArabizingFormText("compnaytradessummary", 0));
				break;
			case "InTrades":
			case "InVolume":
			case "InValue":
				this.barChartControl.AddPoint("Buys", xValue2, yValue2, true, TcTextTranslation.ArabizingFormText("compnaytradessummary", 0));
				break;
			}
		}

		/// <summary>
		/// Does nothing when highlighting is off in the grid colours. UpdateValue passes true, so
		/// it gets the up colours. The cell is coloured at once and marked by OnFadeCell, and the
		/// highlight service, keyed by the grid's hash code, later calls OnFinishFadeCell.
		/// </summary>
		private void UpdatePriceHighlightColor(string rowKey, string colKey, bool isUpTrade)
		{
			bool isHighlightEnabled = ApplicationStateService.Instance.ApplicationProperties.GridColors.IsHighlightEnabled;
			if (isHighlightEnabled)
			{
				if (this.CustomIGrid1.Cols.KeyExists(colKey))
				{
					Color backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_BackColor;
					Color foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_FontColor;
					if (!isUpTrade)
					{
						backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_BackColor;
						foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_FontColor;
					}
					this.OnFadeCell(rowKey, colKey, backColor, foreColor);
					HighlightService.GetInstance.Highlight(ConversionUtils.ToString(this.CustomIGrid1.GetHashCode()), rowKey, colKey, new HighlightService.FinishFadeCellDelegate(this.OnFinishFadeCell));
				}
			}
		}

		/// <summary>
		/// Marking AuxValue with True makes IGrid1_CellDynamicFormatting leave these colours alone.
		/// The keys are checked because the row may be gone after a clear.
		/// </summary>
		public void OnFadeCell(string rowKey, string colKey, Color backColor, Color foreColor)
		{
			if (this.CustomIGrid1.Rows.KeyExists(rowKey) && this.CustomIGrid1.Cols.KeyExists(colKey))
			{
				iGCell iGCell = this.CustomIGrid1.Cells[rowKey, colKey];
				iGCell.AuxValue = Boolean.TrueString;
				iGCell.BackColor = backColor;
				iGCell.ForeColor = foreColor;
			}
		}

		/// <summary>
		/// Clearing AuxValue hands the cell back to IGrid1_CellDynamicFormatting, which restores
		/// the column colours; rows removed in the meantime are skipped.
		/// </summary>
		public void OnFinishFadeCell(List<HighlightInfo> highlights)
		{
            foreach (HighlightInfo updatedHighlight in highlights)
            {
                if (this.CustomIGrid1.Rows.KeyExists(updatedHighlight.RowKey) && this.CustomIGrid1.Cols.KeyExists(updatedHighlight.ColKey))
                {
                    iGCell iGCell = this.CustomIGrid1.Cells[updatedHighlight.RowKey, updatedHighlight.ColKey];
                    iGCell.AuxValue = null;
                }
            }
		}

		/// <summary>
		/// Builds the grid's context menu and keeps its toggle items in fields, so the Opening
		/// handler can mark their state and GetProperties can read the summary item.
		/// </summary>
		private void BuildContextMenuSymbol()
		{
			this.contextMenuSymbolControl1 = new ContextMenuSymbolControl(175, this);
			this.contextMenuSymbolControl1.Opening += this.ContextMenuSymbol_Opening;
			this.CustomIGrid1.ContextMenuStrip = this.contextMenuSymbolControl1;
			this.contextMenuSymbolControl1.AddItem_CompanyNameItem();
			this.contextMenuSymbolControl1.AddItem_OpenInScreenItem();
			this.contextMenuSymbolControl1.AddItem_BrokerBuyAndSellItem();
			this.menuItemPrintPreview_Bar = this.contextMenuSymbolControl1.AddMenuItem(TcTextTranslation.ArabizingFormText("compnaytradessummary", 22), Main.CurrentTheme.DockPanel_OptionsMenu_PrintPreviewWindow, null, this.ContextMenuSymbol_BarChart_PrintPreview_Click);
			this.menuItemPrint_Bar = this.contextMenuSymbolControl1.AddMenuItem(TcTextTranslation.ArabizingFormText("compnaytradessummary", 23), Main.CurrentTheme.DockPanel_OptionsMenu_PrintWindow, null, this.ContextMenuSymbol_BarChart_Print_Click);
			this.contextMenuSymbolControl1.AddSeparator();
			this.menuItemShowTotalsSeries = this.contextMenuSymbolControl1.AddMenuItem(TcTextTranslation.ArabizingFormText("compnaytradessummary", 24), null, null, this.ContextMenuSymbol_BarChart_ShowTotalsSeries_Click);
			this.menuItemShowBuySeries = this.contextMenuSymbolControl1.AddMenuItem(TcTextTranslation.ArabizingFormText("compnaytradessummary", 25), null, null, this.ContextMenuSymbol_BarChart_ShowBuySeries_Click);
			this.menuItemShowSellSeries = this.contextMenuSymbolControl1.AddMenuItem(TcTextTranslation.ArabizingFormText("compnaytradessummary", 26), null, null, this.ContextMenuSymbol_BarChart_ShowSellSeries_Click);
			this.menuItemShowCompanySummaryBar = this.contextMenuSymbolControl1.AddMenuItem(TcTextTranslation.ArabizingFormText("compnaytradessummary", 69), null, null, this.ContextMenuSymbol_CompanySummaryBar_Click);
			this.contextMenuSymbolControl1.AddSeparator();
			this.contextMenuSymbolControl1.AddItem_ExportTo(false, true);
			this.columnsAutoFillMenuItem = this.contextMenuSymbolControl1.AddMenuItem(TcTextTranslation.ArabizingFormText("compnaytradessummary", 67), Main.CurrentTheme.ColumnAutoFill, null, this.ContextMenuSymbol_ColumnsAutoFill_Click);
			this.contextMenuSymbolControl1.AddSeparator();
			this.columnSumarySettingMenuItem = this.contextMenuSymbolControl1.AddMenuItem(TcTextTranslation.ArabizingFormText("compnaytradessummary", 0), null, null, this.ContextMenuSymbol_ColumnsSummary_Click);
			this.contextMenuSymbolControl1.AddSeparator();
			this.menuItemProperty = this.contextMenuSymbolControl1.AddMenuItem(TcTextTranslation.ArabizingFormText("compnaytradessummary", 12), Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, this.ContextMenuSymbol_Properties_Click);
		}

		/// <summary>
		/// Turns auto-fill back on after a manual resize and applies it at once.
		/// </summary>
		private void ContextMenuSymbol_ColumnsAutoFill_Click(object sender, EventArgs e)
		{
			this.companyTradesSummaryProperties.ColumnsAutoFill = true;
			this.DoResize();
		}

		/// <summary>
		/// Toggles the summary bar, stores the choice, logs it and reloads the current symbol.
		/// </summary>
		private void ContextMenuSymbol_CompanySummaryBar_Click(object sender, EventArgs e)
		{
			this.companyTradesSummaryProperties.ShowCompanySummaryBar = !this.companyTradesSummaryProperties.ShowCompanySummaryBar;
			this.companySummaryBarControl.Visible = this.companyTradesSummaryProperties.ShowCompanySummaryBar;
			bool visible = this.companySummaryBarControl.Visible;
		    if (visible)
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.CompanyTradeSummary_OpenCompanySummaryBar, "CompanyTradeSummary", "");
			}
			else
			{
				ServerLogger.Instance.LogAction(ServerLogMessageType.CompanyTradeSummary_HideCompanySummaryBar, "CompanyTradeSummary", "");
			}
			this.UpdateChartData(this.companySymbol);
		}

		private void ContextMenuSymbol_ColumnsSummary_Click(object sender, EventArgs e)
		{
			this.customGridContainerControl.ChangeColumnsSummaryVisibility();
		}

		/// <summary>
		/// The check image marks each item that is switched on. The three series images are cleared
		/// first and set again from the properties, while the summary-bar item is set in both
		/// branches.
		/// </summary>
		private void ContextMenuSymbol_Opening(object sender, CancelEventArgs e)
		{
			this.menuItemShowTotalsSeries.ItemImage = null;
			this.menuItemShowTotalsSeries.ItemHoverImage = null;
			this.menuItemShowBuySeries.ItemImage = null;
			this.menuItemShowBuySeries.ItemHoverImage = null;
			this.menuItemShowSellSeries.ItemImage = null;
			this.menuItemShowSellSeries.ItemHoverImage = null;
			bool showTotalBars = this.companyTradesSummaryProperties.ShowTotalBars;
			if (showTotalBars)
			{
				this.menuItemShowTotalsSeries.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
				this.menuItemShowTotalsSeries.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
			}
			bool showBuyBars = this.companyTradesSummaryProperties.ShowBuyBars;
			if (showBuyBars)
			{
				this.menuItemShowBuySeries.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
				this.menuItemShowBuySeries.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
			}
			bool showSellBars = this.companyTradesSummaryProperties.ShowSellBars;
			if (showSellBars)
			{
				this.menuItemShowSellSeries.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
				this.menuItemShowSellSeries.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
			}
			bool showCompanySummaryBar = this.companyTradesSummaryProperties.ShowCompanySummaryBar;
			if (showCompanySummaryBar)
			{
				this.menuItemShowCompanySummaryBar.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
				this.menuItemShowCompanySummaryBar.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
			}
			else
			{
				this.menuItemShowCompanySummaryBar.ItemImage = null;
				this.menuItemShowCompanySummaryBar.ItemHoverImage = null;
			}
		}

		private void ContextMenuSymbol_BarChart_PrintPreview_Click(object sender, EventArgs e)
		{
			this.barChartControl.Printing.PrintPreview();
		}

		private void ContextMenuSymbol_BarChart_Print_Click(object sender, EventArgs e)
		{
			this.barChartControl.Printing.Print(true);
		}

		/// <summary>
		/// Each series toggle writes the new Enabled state back to the properties, so LoadReport
		/// and the saved settings keep it.
		/// </summary>
		private void ContextMenuSymbol_BarChart_ShowTotalsSeries_Click(object sender, EventArgs e)
		{
			this.barChartControl.Series["Totals"].Enabled = !this.barChartControl.Series["Totals"].Enabled;
			this.companyTradesSummaryProperties.ShowTotalBars = this.barChartControl.Series["Totals"].Enabled;
		}

		private void ContextMenuSymbol_BarChart_ShowBuySeries_Click(object sender, EventArgs e)
		{
			this.barChartControl.Series["Buys"].Enabled = !this.barChartControl.Series["Buys"].Enabled;
			this.companyTradesSummaryProperties.ShowBuyBars = this.barChartControl.Series["Buys"].Enabled;
		}

		private void ContextMenuSymbol_BarChart_ShowSellSeries_Click(object sender, EventArgs e)
		{
			this.barChartControl.Series["Sells"].Enabled = !this.barChartControl.Series["Sells"].Enabled;
			this.companyTradesSummaryProperties.ShowSellBars = this.barChartControl.Series["Sells"].Enabled;
		}

		private void ContextMenuSymbol_Properties_Click(object sender, EventArgs e)
		{
			this.OpenCompanyTradeSummaryPropertiesScreen(null, 0, null);
		}

		// A company chosen in the search box becomes the screen's company.
		private void TBI_Item_selected(Common.Market.CompanyRowInfo company)
		{
			CompanySymbol = company.Symbol;
		}

		/// <summary>
		/// Linked screens change this screen's company through the same setter as the search box.
		/// </summary>
		public void UpdateAutoLinkScreen(string symbol)
		{
			this.CompanySymbol = symbol;
		}

	    void IScreen.PrintPreviewScreen()
		{
			this.PrintPreviewWindow();
		}

		/// <summary>
		/// Printing covers the grid only, fitted to page width; the chart has its own print items
		/// in the context menu.
		/// </summary>
		public override void PrintPreviewWindow()
		{
			this.printManager.PrintingStyle = iGPrintingStyle.PageWidth;
			this.printManager.PrintPreview(this.CustomIGrid1);
		}

		void IScreen.PrintScreen()
		{
			this.PrintWindow();
		}

		public override void PrintWindow()
		{
			this.printManager.PrintingStyle = iGPrintingStyle.PageWidth;
			this.printManager.Print(this.CustomIGrid1);
		}

		/// <summary>
		/// Resets the grid container, then reloads the current symbol.
		/// </summary>
		void IScreen.Reset()
		{
			this.customGridContainerControl.Reset();
			this.ResetScreen();
		}

		/// <summary>
		/// When the company's market opens, the grid and chart are emptied without a reload.
		/// isDataFilled is left as it is, so the sums start again from zero with the next live
		/// pushes.
		/// </summary>
		void IScreen.OnMarketOpenReset(string marketAbrv)
		{
			if (!string.IsNullOrEmpty(this.CompanySymbol))
			{
				CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(this.CompanySymbol);
				if (companyInfo != null)
				{
					if (companyInfo.Market.Abrv == marketAbrv)
					{
						this.CustomIGrid1.Rows.Clear();
						this.barChartControl.ClearData();
					}
				}
			}
		}

		public void NotesUpdated(string symbol)
		{
		}

		public void ResetScreen()
		{
			this.UpdateChartData(this.CompanySymbol);
		}

		public string GetActiveSymbol()
		{
			return this.GetCompanySymbol();
		}

		public System.Collections.Generic.List<string> GetSelectedSymbols()
		{
			return new System.Collections.Generic.List<string> { GetCompanySymbol() };
		}

		public string GetCompanySymbol()
		{
			return this.companySymbol;
		}

		public AutoLinkColor GetAutoLinkColor()
		{
			return base.AutoLink;
		}

		/// <summary>
		/// Returns the TradeTotalValue cell text of the current row, or null when the grid has no
		/// rows; the cell may still hold the placeholder.
		/// </summary>
		public string GetCompanyPrice()
		{
			bool noRows = this.CustomIGrid1.Rows.Count < 1;
			string result;
			if (noRows)
			{
				result = null;
			}
			else
			{
				result = ConversionUtils.ToString(this.CustomIGrid1.Rows[this.CustomIGrid1.CurRowIndex].Cells["TradeTotalValue"].Value);
			}
			return result;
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

		public override bool ShowCloneScreenOption()
		{
			return true;
		}

		/// <summary>
		/// Clones the current state, opens a new floating screen and then applies the clone, which
		/// runs SetProperties and loads the data in the new window.
		/// </summary>
		public override void CloneScreen()
		{
			clsCompanyTradeSummaryProperties properties = (clsCompanyTradeSummaryProperties)clsPropertiesReadWrite.CloneProperties(this.Properties);
			CompanyTradeSummaryScreen companyTradeSummaryScreen = new CompanyTradeSummaryScreen();
			TCDockContent.OpenDockableWindow(companyTradeSummaryScreen, DockState.Float);
			companyTradeSummaryScreen.Properties = properties;
		}

		private IContainer components;

		/// <summary>
		/// Set only by UpdateChartData, for a known company, and by SetProperties.
		/// </summary>
		private string companySymbol;

		/// <summary>
		/// The screen's one settings object, null until the constructor loads the defaults; most
		/// handlers read and write it directly.
		/// </summary>
		private clsCompanyTradeSummaryProperties companyTradesSummaryProperties;

		/// <summary>
		/// Keeps the grid rows in the order set in LoadReport as AddRecord adds them.
		/// </summary>
		private RealtimeSorter realtimeSorter;

		/// <summary>
		/// Live records received before the historical load is published; PublishHistoricalData
		/// replays and clears them.
		/// </summary>
		private List<CompanyTradeSummaryRecordInfo> pendingRecords;

		private WarningMessageControl warningMessageControl;

		private CustomAutoHideToolbar CustomAutoHideToolbar1;

		private CustomLabel lblLoadingData;

		private SplitContainer splitContainer1;

		private CustomGridContainerControl customGridContainerControl;

		private BarChartControl barChartControl;

		private TradesHistoricalControl tradesHistoricalControl;

		private NoteBarControl noteBarControl;

		private CompanySummaryBarControl companySummaryBarControl;

		/// <summary>
		/// The request for the historical load, rebuilt on every UpdateChartData.
		/// </summary>
		private clsRequestInfo loadHistoricalDataRequestInfo;

		private FlatAutoHideToolbarItem FlatAutoHideToolbarDropDown1;

		private FlatAutoHideToolbarItem FlatAutoHideToolbarButton1;

		public FlatAutoHideToolbarSeprator SeparatorAutoComplete;

		public CustomAutoCompleteTextBoxControl AutoCompleteTextBox;

		private clsRequestInfo updateNotificationsRequestInfo;

		/// <summary>
		/// False from the start of a reload until PublishHistoricalData runs; it decides whether
		/// PushTimeAndSaleUpdates queues a record or adds it.
		/// </summary>
		private bool isDataFilled;

		/// <summary>
		/// Lock object that AddRecord holds around its grid changes.
		/// </summary>
		private object CustomIGridSyncRoot;

		private ContextMenuSymbolControl contextMenuSymbolControl1;

		private FlatContextMenuSubItem menuItemPrintPreview_Bar;

		private FlatContextMenuSubItem menuItemPrint_Bar;

		private FlatContextMenuSubItem menuItemShowTotalsSeries;

		private FlatContextMenuSubItem menuItemShowBuySeries;

		private FlatContextMenuSubItem menuItemShowSellSeries;

		private FlatContextMenuSubItem columnsAutoFillMenuItem;

		private FlatContextMenuSubItem columnSumarySettingMenuItem;

		private FlatContextMenuSubItem menuItemProperty;

		private FlatContextMenuSubItem menuItemShowCompanySummaryBar;

		private iGPrintManager printManager;

		/// <summary>
		/// The signature BeginInvoke uses to post the loaded records to PublishHistoricalData.
		/// </summary>
		private delegate void interfaceUpdateDataChart(List<CompanyTradeSummaryRecordInfo> records);
	}
}
