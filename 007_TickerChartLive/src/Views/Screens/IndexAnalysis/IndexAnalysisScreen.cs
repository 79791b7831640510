/*
 * Shows a dockable market-performance screen that lists the members of a chosen market, sector or
 * set of sector indexes in a grid, and mirrors each member's analysed change value as a bar in a
 * chart below it. A toolbar picks the market and one of three analysis modes. Each choice updates
 * the clsIndexAnalysisProperties held in _Properties and calls LoadReport, which reinitialises the
 * chart, sets the tracked index symbol and rebuilds rows and bars through ResetScreen and
 * UpdateChartData. Rows start hidden and are filled by live quote pushes: PushQuoteUpdates hands
 * each message to HandleQuoteMessage, which updates the cells, the header index figures, the bar
 * maximum and the matching chart point. Grid sorting rebuilds the chart in row order, and row
 * selection, the chart cursor and the company band below the chart are kept in step with each
 * other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Microsoft.VisualBasic;

using Common;
using Common.Market;
using Common.ServerLogger;

using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ControlPaint;
using EvteRio.Windows.iGridLib.Printing;

using TickerChartDocking.Docking;

using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;

using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.ChartControl.BarChart;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Views.Controls.Index_Analysis;
using TickerChartLive.Views.Controls.Watchlist;
using TickerChartLive.Views.Dailogs.IndexAnalysis;
using TickerChartLive.Views.Screens.TickerChartDockContent;

using TickerChartLive_Properties;

using ObtaRia;

namespace TickerChartLive.Views.Screens.IndexAnalysis
{
	/// <summary>
	/// Implements IQuotesSubscriber so the quotes service can ask which symbols and columns to
	/// stream (QuoteSymbols, QuoteRealTimeColumns) and push updates back through PushQuoteUpdates;
	/// the constructor registers the screen and the Disposed handler unregisters it.
	/// </summary>
	public class IndexAnalysisScreen: TCDockContent, IScreen, IContextMenuInfo, IQuotesSubscriber
	{
		// Fields
		private Container components;
		/// <summary>
		/// Both sorter fields are set to the same iGridSorter at the end of the constructor;
		/// HandleQuoteMessage reports each changed cell through _GridSorter together with the
		/// cell's previous text.
		/// </summary>
		protected RealtimeSorter _GridSorter;
		protected iGridSorter _RealTimeSorter;
		/// <summary>
		/// Current screen settings: the selected watchlist, the sector and which of the three
		/// Analize* mode flags is set. Toolbar handlers, SelectWatchlist and the properties dialog
		/// change it before calling LoadReport.
		/// </summary>
		protected clsIndexAnalysisProperties _Properties;
		/// <summary>
		/// Panel above the chart, painted by PnlChartIndexInfo_Paint with the tracked index's
		/// change and change percent.
		/// </summary>
		internal DoubleBufferPanel _PnlChartIndexInfo;
		internal CustomAutoHideToolbar _AutoHideToolBar;
		/// <summary>
		/// Grid container; its MainGrid is the grid exposed as CustomIGrid1, and it also owns the
		/// columns summary strip.
		/// </summary>
		internal CustomGridContainerControl _PnlProgress;
		internal BarChartControl _BarChart;
		/// <summary>
		/// Header strip above the grid showing the tracked index name, close and change;
		/// UpdateIndexInfo fills it.
		/// </summary>
		internal MarketIndexCloseAndChangeControl _PnlIndexInfo;
		/// <summary>
		/// Band under the chart, painted by PnlCompanyInfo_Paint with the selected symbol's name
		/// and impact value.
		/// </summary>
		internal DoubleBufferPanel _PnlCompanyInfo;
		internal SplitContainer _IndexChartSplitContainer;
		private MarketsFlatAutoHideToolbarItemControl _MBI_WatchListsToolBarItemControl;
		private FlatAutoHideToolbarItem _GeneralIndex_MBI;
		private FlatAutoHideToolbarItem _Sectors_MBI;
		private FlatAutoHideToolbarItem _General_VS_Sectors_MBI;
		private FlatAutoHideToolbarItem _HelpButon_FAHTBI;
		/// <summary>
		/// Set by CustomIGrid1_ColHdrClick when the primary sort column is clicked while it is
		/// descending; CustomIGrid1_BeforeContentsSorted consumes it, clears it and restores list
		/// order.
		/// </summary>
		private bool _IndexNeedResortingToNone;
		/// <summary>
		/// Symbol whose quotes drive the header figures. LoadReport chooses it for the active mode,
		/// and HandleQuoteMessage compares every incoming update symbol against it.
		/// </summary>
		protected string _CurrentIndexSymbol;
		/// <summary>
		/// Largest absolute indexchange value across all rows, recomputed by GetMaxValue. It is the
		/// divisor for the impact bar widths, and 0 means no bars are drawn.
		/// </summary>
		private double _MaxValue;
		/// <summary>
		/// Row index of an updated symbol and the index its newly added chart point landed at;
		/// HandleQuoteMessage compares the two to move the point into place.
		/// </summary>
		private int _sourceIndex;
		private int _targetIndex;
		private FontMapper _NormalFont;
		private FontMapper _LargeFont;
		private Color _IndexName_FontColor;
		private Color _Spliter_FontColor2;
		private Color _SelectedRow_BackColor;
		private string _IndexName;
		/// <summary>
		/// Close, change and change-percent quote fields of the tracked index. LoadReport clears
		/// them and HandleQuoteMessage fills them; a null change or percent is painted as "--"
		/// above the chart.
		/// </summary>
		private FieldInfo _IndexClose;
		private FieldInfo _IndexChange;
		private FieldInfo _IndexChangePercent;
		/// <summary>
		/// Message drawn as the first line above the chart, built in LoadReport from the mode's
		/// message prefix followed by _IndexName.
		/// </summary>
		private string _IndexChangeValueMessage;
		/// <summary>
		/// _Symbol, _SymbolArabicName and _IndexChangeValue describe the row selected in the grid
		/// or chart. ChangedRow and BarChart_CursorPositionChanging set them, and
		/// PnlCompanyInfo_Paint draws them.
		/// </summary>
		private string _Symbol;
		private string _SymbolArabicName;
		private double _IndexChangeValue;
		/// <summary>
		/// Print manager shared by PrintPreviewWindow and PrintWindow for the grid; chart printing
		/// goes through the chart's own Printing object instead.
		/// </summary>
		private iGPrintManager _PrintPreview;
		protected ContextMenuSymbolControl _ContextMenuSymbol;
		private FlatContextMenuSubItem ContextMenuSymbol_BarChart_PrintPreview;
		private FlatContextMenuSubItem ContextMenuSymbol_BarChart_Print;
		private FlatContextMenuSubItem ContextMenuSymbol_ColumnsAutoFill;
		internal FlatContextMenuSubItem _ShowColumnsSummaryToolStripMenuItem;
		private FlatContextMenuSubItem ContextMenuSymbol_Properties;
		private FlatMenuStripSeparator ContextMenuSymbol_BarChart_ExportToImage_Separator;
		private FlatMenuStripSeparator ContextMenuSymbol_ColumnsAutoFill_Separator;
		private FlatMenuStripSeparator ContextMenuSymbol_ColumnsSummary_Separator;

		// Properties
		public override ScreenType Type
		{
			get
			{
				return ScreenType.IndexAnalysis;
			}
		}

		public override Size DefaultSize
		{
			get
			{
				return new Size(710, 500);
			}
		}

		public override string GetWatchlistID()
		{
			return null;
		}

		/// <summary>
		/// Both checks must pass: the index analysis feature must be authorised, and the number of
		/// open screens of this type must still be within the allowed maximum.
		/// </summary>
		protected override bool IsScreenSpecificFeaturesAreAuthorized
		{
			get
			{
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.IndexAnalysis))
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

		// Methods
		public IndexAnalysisScreen()
		{
			_CurrentIndexSymbol = "";
			_NormalFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_LargeFont = ObtaRia.Main.CurrentTheme.LargeFont;
			_IndexName_FontColor = ObtaRia.Main.CurrentTheme.IndexAnalysis_FontColor1;
			_Spliter_FontColor2 = ObtaRia.Main.CurrentTheme.IndexAnalysis_FontColor2;
			_SelectedRow_BackColor = ObtaRia.Main.CurrentTheme.Grid_SelectedRow_BackColor;
			_IndexName = "";
			_IndexChangeValueMessage = "";
			_Symbol = "";
			_SymbolArabicName = "";
			_PrintPreview = new iGPrintManager();
			// InitializeComponent hooks Load, Disposed and FormClosing. InitDesigner creates every
			// child control, so it must run before anything below touches _PnlProgress, _BarChart
			// or the panels.
			this.InitializeComponent();
			this.InitDesigner();
			// Starts from the stored default properties, the same ones OnClosing writes, so a new
			// screen opens with the choices of the last screen of this type that was closed.
			_Properties = (clsIndexAnalysisProperties) clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsIndexAnalysisProperties));
			// Paired with UnRegisterSubscriber in the Disposed handler.
			QuotesTopicService.Instance.RegisterSubscriber(this);
			this.SetControlsDirection();
			this.SetControlsText();
			this.SetControlsProperties();
			// InitFlatToolbar must run before FillSectors, which fills the sectors item that
			// InitFlatToolbar creates; the Toolbar assignment then uses the populated toolbar.
			this.InitFlatToolbar();
			this.FillSectors();
			this.Toolbar = _AutoHideToolBar;
			// InitGrid builds the columns, and BuildContextMenuSymbol then attaches its menu to
			// the same grid.
			this.InitGrid();
			this.BuildContextMenuSymbol();
			// The sorter wraps the finished grid and is created last; both sorter fields point to
			// this one instance.
			_RealTimeSorter = new iGridSorter(this.CustomIGrid1);
			_GridSorter = _RealTimeSorter;
		}

		/// <summary>
		/// Sets form-level layout and wires Load, Disposed and FormClosing to the data load, the
		/// unsubscription and the saving of default properties.
		/// </summary>
		private void InitializeComponent()
		{
			base.SuspendLayout();
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			this.Load += new EventHandler(MDI_Child_IndexAnalysis_Load);
			this.Disposed += new EventHandler(MDI_Child_IndexAnalysis_Disposed);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(701, 589);
			base.Name = "IndexAnalysisScreen";
			this.Text = "IndexAnalysisScreen";
			this.FormClosing += new FormClosingEventHandler(OnClosing);
			base.ResumeLayout(false);
		}
		
		/// <summary>
		/// Creates and lays out the child controls and wires their events. Every control is created
		/// before the suspended-layout block, and each SuspendLayout and BeginInit is matched by a
		/// ResumeLayout or EndInit at the end.
		/// </summary>
		private void InitDesigner()
		{
			_PnlChartIndexInfo = new DoubleBufferPanel();
			_PnlChartIndexInfo.Paint += new PaintEventHandler(PnlChartIndexInfo_Paint);
			_AutoHideToolBar = new CustomAutoHideToolbar();
			_PnlProgress = new TickerChartLive.Views.Controls.CustomGridContainer.CustomGridContainerControl();
			_PnlIndexInfo = new MarketIndexCloseAndChangeControl();
			_PnlCompanyInfo = new DoubleBufferPanel();
			_PnlCompanyInfo.Paint += new PaintEventHandler(PnlCompanyInfo_Paint);
			_IndexChartSplitContainer = new SplitContainer();
			_BarChart = new BarChartControl();
			_BarChart.CursorPositionChanging += new EventHandler<CursorEventArgs>(BarChart_CursorPositionChanging);
			((ISupportInitialize) this.CustomIGrid1).BeginInit();
			_IndexChartSplitContainer.Panel1.SuspendLayout();
			_IndexChartSplitContainer.Panel2.SuspendLayout();
			_IndexChartSplitContainer.SuspendLayout();
			((ISupportInitialize) _BarChart).BeginInit();
			base.SuspendLayout();
			_PnlChartIndexInfo.Dock = DockStyle.Top;
			_PnlChartIndexInfo.Location = new Point(0, 0);
			_PnlChartIndexInfo.Name = "_PnlChartIndexInfo";
			_PnlChartIndexInfo.Size = new Size(0x2bd, 50);
			_PnlChartIndexInfo.TabIndex = 0;
			_AutoHideToolBar.Dock = DockStyle.Top;
			_AutoHideToolBar.Location = new Point(0, 0);
			_AutoHideToolBar.Name = "_AutoHideToolBar";
			_AutoHideToolBar.Padding = new Padding(5);
			_AutoHideToolBar.Size = new Size(0x2bd, 30);
			_AutoHideToolBar.TabIndex = 0x1a;
			_AutoHideToolBar.TabStop = true;
			_PnlProgress.Dock = DockStyle.Fill;
			_PnlProgress.Size = new Size(0x320, 0xef);
			// Clicking a summary cell's settings opens the properties dialog on its ColumnsSummary
			// tab, and visibility changes of the summary keep the menu check mark in step.
			_PnlProgress.ColumnsSummary.SummaryCellSettingsOnClick += new ColumnsSummaryControl.SummmayCellSettingsEventHandler(ColumnsSummaryCellSettings_Click);
			_PnlProgress.ColumnsSummaryVisibilityChanged += new CustomGridContainerControl.ColumnsSummaryVisibilityChangedEventHandler(CustomGridContainerColumnsSummaryVisibilityChanged);
			// Arrow keys and left clicks on a cell both lead to ChangedRow, and the sort events
			// keep the chart aligned with the row order.
			this.CustomIGrid1.KeyUp += new KeyEventHandler(CustomIGrid1_KeyUp);
			this.CustomIGrid1.MouseDown += new MouseEventHandler(CustomIGrid1_MouseDown);
			this.CustomIGrid1.Resize += new EventHandler(CustomIGrid1_Resize);
			this.CustomIGrid1.CustomSort += new iGCustomSortEventHandler(CustomIGrid1_CustomSort);
			this.CustomIGrid1.AfterContentsSorted += new EventHandler(CustomIGrid1_AfterContentsSorted);
			this.CustomIGrid1.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(CustomIGrid1_CellDynamicFormatting);
			this.CustomIGrid1.CustomDrawCellForeground += new iGCustomDrawCellEventHandler(CustomIGrid1_CustomDrawCellForeground);
			this.CustomIGrid1.ColHdrClick += new iGColHdrClickEventHandler(CustomIGrid1_ColHdrClick);
			this.CustomIGrid1.BeforeContentsSorted += new EventHandler(CustomIGrid1_BeforeContentsSorted);
			this.CustomIGrid1.ColWidthChanging += new iGColWidthEventHandler(CustomIGrid1_ColWidthChanging);
			this.CustomIGrid1.BorderStyle = iGBorderStyle.Bevel;
			this.CustomIGrid1.Dock = DockStyle.Fill;
			this.CustomIGrid1.Grid_Selection_ForeColor = Color.Empty;
			this.CustomIGrid1.GridLines.ExtendMode = iGGridLinesMode.ToVisibleAreaFilledWithEmptyCells;
			this.CustomIGrid1.Header.Appearance = iGControlPaintAppearance.Flat;
			this.CustomIGrid1.Header.DrawSystem = false;
			this.CustomIGrid1.Header.Height = 0x15;
			this.CustomIGrid1.Header.HotTrackForeColor = Color.Empty;
			this.CustomIGrid1.Header_BackColor1 = Color.Empty;
			this.CustomIGrid1.Header_BackColor2 = Color.Empty;
			this.CustomIGrid1.Header_ForeColor = Color.Empty;
			this.CustomIGrid1.HorizontalGridlinesColor = SystemColors.ControlDark;
			this.CustomIGrid1.HotTracking = false;
			this.CustomIGrid1.LayoutObject.Flags = iGLayoutFlags.DummyScroll | iGLayoutFlags.Editing | iGLayoutFlags.HotTracking | iGLayoutFlags.RTLWhenAvailable;
			this.CustomIGrid1.Location = new Point(0, 0x28);
			this.CustomIGrid1.Name = "CustomIGrid1";
			this.CustomIGrid1.PageCapacity = 300;
			this.CustomIGrid1.RowHeader.Appearance = iGControlPaintAppearance.Flat;
			this.CustomIGrid1.RowHeader.DrawSystem = false;
			this.CustomIGrid1.RowHeader.Visible = true;
			this.CustomIGrid1.RowHeader.Width = 0x25;
			this.CustomIGrid1.ScrollBarSettings.Appearance = iGControlPaintAppearance.Flat;
			this.CustomIGrid1.ScrollBarSettings.UseXPStyles = false;
			this.CustomIGrid1.SelCellsBackColorNoFocus = SystemColors.Highlight;
			this.CustomIGrid1.SelCellsForeColor = Color.Empty;
			this.CustomIGrid1.SelCellsForeColorNoFocus = Color.Empty;
			this.CustomIGrid1.SelectionMode = iGSelectionMode.MultiExtended;
			this.CustomIGrid1.ShowHorizontalGridlines = true;
			this.CustomIGrid1.ShowVerticalGridlines = true;
			this.CustomIGrid1.SingleClickEdit = true;
			this.CustomIGrid1.Size = new Size(0x2bd, 0xef);
			this.CustomIGrid1.TabIndex = 0x1b;
			_PnlIndexInfo.Dock = DockStyle.Top;
			_PnlIndexInfo.Location = new Point(0, 0);
			_PnlIndexInfo.Name = "_PnlIndexInfo";
			_PnlIndexInfo.Size = new Size(0x2bd, 40);
			_PnlIndexInfo.TabIndex = 1;
			_PnlCompanyInfo.Dock = DockStyle.Bottom;
			_PnlCompanyInfo.Location = new Point(0, 0xec);
			_PnlCompanyInfo.Name = "_PnlCompanyInfo";
			_PnlCompanyInfo.Size = new Size(0x2bd, 40);
			_PnlCompanyInfo.TabIndex = 1;
			_IndexChartSplitContainer.Dock = DockStyle.Fill;
			_IndexChartSplitContainer.Location = new Point(0, 30);
			_IndexChartSplitContainer.Name = "_IndexChartSplitContainer";
			_IndexChartSplitContainer.Orientation = Orientation.Horizontal;
			// In each panel the Fill-docked control is added first. WinForms docks later-added
			// controls first, so the Top and Bottom strips claim their edges and the grid or chart
			// fills what remains.
			_IndexChartSplitContainer.Panel1.Controls.Add(this._PnlProgress);
			_IndexChartSplitContainer.Panel1.Controls.Add(this._PnlIndexInfo);
			_IndexChartSplitContainer.Panel2.Controls.Add(this._BarChart);
			_IndexChartSplitContainer.Panel2.Controls.Add(this._PnlChartIndexInfo);
			_IndexChartSplitContainer.Panel2.Controls.Add(this._PnlCompanyInfo);
			_IndexChartSplitContainer.Size = new Size(720, 0x22f);
			_IndexChartSplitContainer.SplitterDistance = 0x117;
			_IndexChartSplitContainer.TabIndex = 0x1d;
			_BarChart.Dock = DockStyle.Fill;
			_BarChart.Location = new Point(0, 50);
			_BarChart.Name = "_BarChart";
			_BarChart.Size = new Size(0x2bd, 0xba);
			_BarChart.TabIndex = 0x1c;
			_BarChart.Text = "barChartControl1";
			// The split container is added before the toolbar, so the Top-docked toolbar claims
			// the top edge and the container fills the area below it.
			base.Controls.Add(this._IndexChartSplitContainer);
			base.Controls.Add(this._AutoHideToolBar);
			((ISupportInitialize) this.CustomIGrid1).EndInit();
			_IndexChartSplitContainer.Panel1.ResumeLayout(false);
			_IndexChartSplitContainer.Panel2.ResumeLayout(false);
			_IndexChartSplitContainer.ResumeLayout(false);
			((ISupportInitialize) _BarChart).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// The first full load runs here, after the form and its child controls exist; LoadReport
		/// also rebuilds the rows and the chart.
		/// </summary>
		public void MDI_Child_IndexAnalysis_Load(object sender, EventArgs e)
		{
			this.LoadReport(_Properties);
		}

		/// <summary>
		/// Stops quote pushes once the screen is gone. PushQuoteUpdates also ignores pushes that
		/// arrive after disposal.
		/// </summary>
		public void MDI_Child_IndexAnalysis_Disposed(object sender, EventArgs e)
		{
			QuotesTopicService.Instance.UnRegisterSubscriber(this);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The persist string is the full type name, a comma, then WindowGUID.
		/// </summary>
		protected override string GetPersistString()
		{
			Type type = base.GetType();
			return ((type == null) ? null : type.ToString()) + "," + base.WindowGUID;
		}

		/// <summary>
		/// Builds the default title: the translated screen name with the mode's subject in
		/// parentheses, prefixed by the selected market's text. A sector that MarketsInfoService
		/// cannot find, or no mode flag set, leaves the parentheses empty.
		/// </summary>
		private string GetWindowTitle()
		{
			string txt = "";
			if (_Properties.AnalizeGeneralIndex_Vs_Companies)
			{
				txt = TcTextTranslation.ArabizingFormText("شركات السوق", 2);
			}
			else if (_Properties.AnalizeSectorIndex_Vs_Companies)
			{
				CategoryRowInfo sector = MarketsInfoService.Instance.GetCategory(_Properties.SectorID);
				if (sector != null)
				{
					txt = sector.Name;
				}
			}
			else if (_Properties.AnalizeGeneralIndex_Vs_Sectors)
			{
				txt = TcTextTranslation.ArabizingFormText("قطاعات السوق", 4);
			}

			txt = string.Format("{0} ({1})", TcTextTranslation.ArabizingFormText("تحليل أداء السوق", 0), txt);
			
			// The market item exists only after InitFlatToolbar, so a title built before that has
			// no market prefix.
			if (_MBI_WatchListsToolBarItemControl != null)
			{
				txt = string.Format("{0} {1}", _MBI_WatchListsToolBarItemControl.ItemText, txt);
			}
			
			return txt;
		}

		/// <summary>
		/// A user-set CustomTitle wins; only an empty one falls back to the generated title.
		/// </summary>
		public override IWindowTitleInfo GetWindowTitleInfo()
		{
			WindowTitleInfo info = new WindowTitleInfo();
			info.Title = new WindowTitleTextItem(base.CustomTitle);
			if (string.IsNullOrEmpty(info.Title.Text))
			{
				info.Title = new WindowTitleTextItem(this.GetWindowTitle());
			}
			return info;
		}

		/// <summary>
		/// The grid lives inside the _PnlProgress container, and every grid access in this screen
		/// goes through this property.
		/// </summary>
		internal CustomGrid CustomIGrid1
		{
			get
			{
				return _PnlProgress.MainGrid;
			}
		}

		/// <summary>
		/// Get copies the live screen state into the stored properties before returning them; set
		/// replaces them and reloads the whole report.
		/// </summary>
		public clsProperties Properties
		{
			get { return GetProperties(); }
			set { SetProperties((clsIndexAnalysisProperties) value); }
		}

		/// <summary>
		/// Copies the window GUID, title, tab settings, auto-link colour, summary menu check and
		/// summary properties into _Properties, and returns that same object rather than a copy.
		/// </summary>
		private clsIndexAnalysisProperties GetProperties()
		{
			_Properties.WindowGUID = base.WindowGUID;
			_Properties.Title = base.CustomTitle;
			GetTabProperties(_Properties);
			_Properties.AutoLink = base.AutoLink;
			_Properties.ShowColumnsSummary = _ShowColumnsSummaryToolStripMenuItem.Checked;
			_ShowColumnsSummaryToolStripMenuItem.Checked = _Properties.ShowColumnsSummary;
			_Properties.ColumnsSummaryProperties = _PnlProgress.ColumnsSummary.Properties;

			// A floating screen stores the size of its grandparent container, and SetProperties
			// restores it.
			if (IsFloat)
			{
				_Properties.ScreenSize = Parent.Parent.Size;
			}
			return _Properties;
		}

		/// <summary>
		/// Applies the stored settings in order: title, tab settings, auto-link, then LoadReport,
		/// which rebuilds the data for the stored watchlist and mode.
		/// </summary>
		private void SetProperties(clsIndexAnalysisProperties properties)
		{
			_Properties = properties;
			base.CustomTitle = _Properties.Title;
			SetTabProperties(_Properties);
			base.AutoLink = _Properties.AutoLink;
			this.LoadReport(_Properties);
			
			// ChangeColumnsSummaryVisibility toggles the summary. It is called only when the
			// stored flag asks for the summary, and the resulting visibility event flips the menu
			// check to match.
			if (_Properties.ShowColumnsSummary)
			{
				_PnlProgress.ChangeColumnsSummaryVisibility();
			}

			if (IsFloat)
			{
				Parent.Parent.Size = _Properties.ScreenSize;
			}
		}

		private void SetControlsDirection()
		{
			if (GlobalFlags.IsArabic)
			{
				this.RightToLeft = RightToLeft.Yes;
			}
		}

		private void SetControlsText()
		{
			Text = TcTextTranslation.ArabizingFormText("تحليل أداء السوق", 0);
		}

		protected void SetControlsProperties()
		{
			_IndexChartSplitContainer.BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor;
			_PnlChartIndexInfo.BackColor = ObtaRia.Main.CurrentTheme.IndexAnalysis_BackColor;
			_PnlCompanyInfo.BackColor = ObtaRia.Main.CurrentTheme.IndexAnalysis_BackColor;
			_BarChart.BackColor = ObtaRia.Main.CurrentTheme.IndexAnalysis_BackColor;
		}

		#region Context menu events
		
		/// <summary>
		/// Opens the properties dialog directly on the ColumnsSummary tab, focused on the clicked
		/// summary row and column key.
		/// </summary>
		private void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
		{
			this.OpenIndexAnalysisPropertiesScreen("ColumnsSummary", rowIndex, colKey);
		}

		/// <summary>
		/// Flips the check mark on each visibility change the container raises, which keeps it
		/// matched to the summary strip as long as the two start in step.
		/// </summary>
		private void CustomGridContainerColumnsSummaryVisibilityChanged()
		{
			this._ShowColumnsSummaryToolStripMenuItem.Checked = !this._ShowColumnsSummaryToolStripMenuItem.Checked;
		}

		#endregion

		#region FlatToolBar

		/// <summary>
		/// Fills the auto-hide toolbar with the market picker, the three mode items divided by
		/// separators, and a help button. The general and general-versus-sectors items switch mode
		/// on Click, while the sectors item only receives per-sector sub-items from FillSectors.
		/// </summary>
		private void InitFlatToolbar()
		{
			if (GlobalFlags.IsArabic)
			{
				_AutoHideToolBar.RightToLeft = RightToLeft.Yes;
			}

			//market
			_MBI_WatchListsToolBarItemControl = new MarketsFlatAutoHideToolbarItemControl(this);
			// Markets with these IDs are left out of the picker, and QuoteSymbols subscribes to
			// nothing while one of them is the current watchlist.
			_MBI_WatchListsToolBarItemControl.MarketsToIgnore = new HashSet<string>()
			{
			    "__INTERNAL_WATCHLIST__BROKER_COMPANIES",
			    "__INTERNAL_WATCHLIST__POPULAR_SECTORS"
			};
			// Picking a market switches back to general-index-versus-companies mode for that
			// market.
			_MBI_WatchListsToolBarItemControl.MarketSelected += new MarketsFlatAutoHideToolbarItemControl.DelegateMarketClicked(MarketsFlatAutoHideToolbarItemControl_MarketSelected);
			_AutoHideToolBar.Controls.Add(_MBI_WatchListsToolBarItemControl);

			FlatAutoHideToolbarSeprator sep2 = new FlatAutoHideToolbarSeprator();
			_AutoHideToolBar.Controls.Add(sep2);

			//مؤشر السوق
			_GeneralIndex_MBI = new FlatAutoHideToolbarItem();
			_GeneralIndex_MBI.ItemText = TcTextTranslation.ArabizingFormText("مؤشر السوق", 2);
			_GeneralIndex_MBI.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			_GeneralIndex_MBI.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_GeneralIndex_MBI.ItemImage = null;
			_GeneralIndex_MBI.NonResizableFont = false;

			if (GlobalFlags.IsArabic)
			{
				_GeneralIndex_MBI.RightToLeft = RightToLeft.Yes;
			}
			_GeneralIndex_MBI.Click += new EventHandler(GeneralIndex_MBI_SelectedValueChanged);
			_AutoHideToolBar.Controls.Add(_GeneralIndex_MBI);
			_AutoHideToolBar.Controls.Add(new FlatAutoHideToolbarSeprator());

			// مؤشرات القطاعات
			_Sectors_MBI = new FlatAutoHideToolbarItem();
			_Sectors_MBI.ItemText = TcTextTranslation.ArabizingFormText("مؤشرات القطاعات", 3);
			_Sectors_MBI.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			_Sectors_MBI.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_Sectors_MBI.ItemImage = null;
			_Sectors_MBI.NonResizableFont = false;
			
			if (GlobalFlags.IsArabic)
			{
				_Sectors_MBI.RightToLeft = RightToLeft.Yes;
			}
			
			_AutoHideToolBar.Controls.Add(_Sectors_MBI);
			_AutoHideToolBar.Controls.Add(new FlatAutoHideToolbarSeprator());

			// مؤشر السوق مقابل مؤشرات القطاعات
			_General_VS_Sectors_MBI = new FlatAutoHideToolbarItem();
			_General_VS_Sectors_MBI.ItemText = TcTextTranslation.ArabizingFormText("مؤشر السوق مقابل مؤشرات القطاعات", 4);
			_General_VS_Sectors_MBI.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
			_General_VS_Sectors_MBI.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_General_VS_Sectors_MBI.ItemImage = null;
			_General_VS_Sectors_MBI.NonResizableFont = false;
			
			if (GlobalFlags.IsArabic)
			{
				_General_VS_Sectors_MBI.RightToLeft = RightToLeft.Yes;
			}
			
			_General_VS_Sectors_MBI.Click += new EventHandler(General_VS_Sectors_MBI_SelectedValueChanged);
			_AutoHideToolBar.Controls.Add(_General_VS_Sectors_MBI);

			//Help button
			_HelpButon_FAHTBI = new FlatAutoHideToolbarItem();
			_HelpButon_FAHTBI.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
			_HelpButon_FAHTBI.ContentPadding = new Padding(1, 0, 1, 0);
			_HelpButon_FAHTBI.NonResizableFont = true;
			_HelpButon_FAHTBI.ItemImage = ObtaRia.Main.CurrentTheme.Help_Media_Icon;
			_HelpButon_FAHTBI.Selectable = false;
			_HelpButon_FAHTBI.Click += new EventHandler(AutoHideToolBar_HelpButon_OnClick);
			// Hovering swaps the icon between the normal and highlighted help images, and a click
			// starts the tutorial video for this screen.
			_HelpButon_FAHTBI.MouseEnter += new EventHandler(AutoHideToolBar_HelpButon_OnMouseEnter);
			_HelpButon_FAHTBI.MouseLeave += new EventHandler(AutoHideToolBar_HelpButon_OnMouseLeave);
			if (GlobalFlags.IsArabic)
			{
				_HelpButon_FAHTBI.RightToLeft = RightToLeft.Yes;
			}
			_AutoHideToolBar.Controls.Add(_HelpButon_FAHTBI);
		}

		/// <summary>
		/// Rebuilds the sector sub-menu from the categories of the current watchlist. Each
		/// sub-item's Tag holds the category ID that SectorIndex_MBI_SelectedValueChanged reads
		/// back. Every LoadReport calls this again, so the list follows market changes.
		/// </summary>
		private void FillSectors()
		{
			_Sectors_MBI.MenuItems.Clear();
			foreach (var item in MarketsInfoService.Instance.GetMarketCategories(_Properties.WatchlistID))
			{
				_Sectors_MBI.AddSubItem(item.Name, item.ID, new EventHandler(SectorIndex_MBI_SelectedValueChanged), null);
			}
		}

		private void AutoHideToolBar_HelpButon_OnMouseEnter(object sender, EventArgs eventArgs)
		{
			_HelpButon_FAHTBI.ItemImage = ObtaRia.Main.CurrentTheme.Help_Highlighted_Media_Icon;
		}
		private void AutoHideToolBar_HelpButon_OnMouseLeave(object sender, EventArgs eventArgs)
		{
			_HelpButon_FAHTBI.ItemImage = ObtaRia.Main.CurrentTheme.Help_Media_Icon;
		}
		private void AutoHideToolBar_HelpButon_OnClick(object sender, EventArgs eventArgs)
		{
			MediaLibrary.GetInstance.StartTutorialVideo(VideoTutorialID.IndexAnalysisScreen, true); 
		}

		/// <summary>
		/// Each mode handler logs the action, sets exactly one of the three mode flags and reloads;
		/// only the sector handler keeps a SectorID.
		/// </summary>
		private void GeneralIndex_MBI_SelectedValueChanged(object sender, EventArgs e)
		{
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndexAnalysis, "", "");

            _Properties.AnalizeGeneralIndex_Vs_Companies = true;
			_Properties.AnalizeSectorIndex_Vs_Companies = false;
			_Properties.SectorID = "";
			_Properties.AnalizeGeneralIndex_Vs_Sectors = false;
			LoadReport(_Properties);
		}

		private void SectorIndex_MBI_SelectedValueChanged(object sender, EventArgs e)
		{
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndexAnalysisSector, "", "");

            _Properties.AnalizeGeneralIndex_Vs_Companies = false;
			_Properties.AnalizeSectorIndex_Vs_Companies = true;
			// The clicked sub-item's Tag is the category ID that FillSectors stored.
			_Properties.SectorID = ConversionUtils.ToString(((FlatToolbarSubItem) sender).Tag);
			_Properties.AnalizeGeneralIndex_Vs_Sectors = false;
			LoadReport(_Properties);
		}

		private void General_VS_Sectors_MBI_SelectedValueChanged(object sender, EventArgs e)
		{
            ServerLogger.Instance.LogAction(ServerLogMessageType.IndexAnalysisGeneral_VS_Sector, "", "");

            _Properties.AnalizeGeneralIndex_Vs_Companies = false;
			_Properties.AnalizeSectorIndex_Vs_Companies = false;
			_Properties.SectorID = "";
			_Properties.AnalizeGeneralIndex_Vs_Sectors = true;
			LoadReport(_Properties);
		}

		/// <summary>
		/// SectorID is left unchanged here; GetCompanies and LoadReport read it only in sector
		/// mode.
		/// </summary>
		private void MarketsFlatAutoHideToolbarItemControl_MarketSelected(string watchlistID)
		{
			_Properties.WatchlistID = watchlistID;
			_Properties.AnalizeGeneralIndex_Vs_Companies = true;
			_Properties.AnalizeSectorIndex_Vs_Companies = false;
			_Properties.AnalizeGeneralIndex_Vs_Sectors = false;
			LoadReport(_Properties);
		}

		#endregion

		#region Controls Events

		/// <summary>
		/// Only the Up and Down arrows change the tracked row; KeyUp fires after the grid has
		/// already moved its current row.
		/// </summary>
		private void CustomIGrid1_KeyUp(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.Down) || (e.KeyCode == Keys.Up))
			{
				ChangedRow();
			}
		}

		/// <summary>
		/// Clicks outside any cell are ignored, and only the left button updates the tracked row.
		/// </summary>
		private void CustomIGrid1_MouseDown(object sender, MouseEventArgs e)
		{
			if (this.CustomIGrid1.Cells.FromPoint(e.X, e.Y) == null)
			{
				return;
			}
			if (e.Button == MouseButtons.Left)
			{
				this.ChangedRow();
			}
		}

		/// <summary>
		/// Chart cursor positions are one-based relative to point indexes, because ChangedRow sets
		/// index + 1, so position 3 maps to point 2. Out-of-range positions are ignored. Otherwise
		/// the point's label is a row key, and the matching grid row becomes current and is
		/// scrolled into view.
		/// </summary>
		private void BarChart_CursorPositionChanging(object sender, CursorEventArgs e)
		{
			double newPosition = e.NewPosition;
			newPosition -= 1.0;
			if ((newPosition >= 0.0) && (newPosition < _BarChart.Series["BarChart"].Points.Count))
			{
				DataPoint point = _BarChart.Series["BarChart"].Points[(int) newPosition];
				_Symbol = point.AxisLabel;
				_SymbolArabicName = MarketsInfoService.Instance.GetCompanyName(_Symbol);
				_IndexChangeValue = point.YValues[0];
				// ChangedRow and this handler both rely on a point's AxisLabel equalling the row
				// key, which is the symbol.
				this.CustomIGrid1.CurRow = this.CustomIGrid1.Rows[_Symbol];
				this.CustomIGrid1.CurRow.Selected = true;
				this.CustomIGrid1.CurRow.EnsureVisible();
				_PnlCompanyInfo.Invalidate();
			}
		}
		
		#region CustomIGrid events

		/// <summary>
		/// Any manual column resize turns auto-fill off, so DoResize stops overriding widths until
		/// the context menu turns it back on.
		/// </summary>
		private void CustomIGrid1_ColWidthChanging(object sender, iGColWidthEventArgs e)
		{
			_Properties.ColumnsAutoFill = false;
		}

		private void CustomIGrid1_Resize(object sender, EventArgs e)
		{
			this.DoResize();
		}

		/// <summary>
		/// Spreads the width evenly across all columns when auto-fill is on and gives the remainder
		/// to the last column. Example: width 700 with a 17 px vertical scrollbar and 4 columns
		/// gives 683 px, so each column gets 170 px and the last gets 683 - 510 = 173 px.
		/// </summary>
		private void DoResize()
		{
			if ((_Properties == null) || !_Properties.ColumnsAutoFill)
			{
				return;
			}
			if (this.CustomIGrid1.Cols.Count < 1)
			{
				return;
			}
			// Uses the screen's own width, not the grid's client width.
			int availableWidth = base.Width;
			
			if (this.CustomIGrid1.VScrollBar.Visible)
			{
				availableWidth -= this.CustomIGrid1.VScrollBar.Width;
			}
			
			int count = this.CustomIGrid1.Cols.Count;
			int columnWidth = availableWidth / count;
			int lastColumnWidth = availableWidth - (columnWidth * (count - 1));
			foreach (iGCol col in this.CustomIGrid1.Cols)
			{
				col.Width = columnWidth;
			}
			this.CustomIGrid1.Cols[this.CustomIGrid1.Cols.Count - 1].Width = lastColumnWidth;
		}

		/// <summary>
		/// Compares two cell values of the clicked column according to the column's declared value
		/// type. Values that cannot be read as numbers or dates get an extreme value chosen by sort
		/// direction: the highest when ascending and the lowest when descending. Either way they
		/// end up after the real values.
		/// </summary>
		private void CustomIGrid1_CustomSort(object sender, iGCustomSortEventArgs e)
		{
			string key = this.CustomIGrid1.Cols[e.ColIndex].Key;
			iGSortObject sortObject = this.CustomIGrid1.SortObject;
			ColumnValueType valueType = AvailableColumnsService.Instance.GetColumnInfo(key, true).ValueType;
		    string numberText1;
		    string numberText2;
		    double number1;
		    double number2;
		    string rtlText1;
		    string rtlText2;
		    DateTime parsedDate1;
		    DateTime parsedDate2;
		    DateTime ascendingDate1;
		    DateTime ascendingDate2;
		    double rtlValue1;
		    double rtlValue2;
		    
			switch (valueType)
			{
				case ColumnValueType.Number:
					numberText1 = ConversionUtils.ToString(e.Value1);
					numberText2 = ConversionUtils.ToString(e.Value2);
					// Percent signs are stripped, so "2.5%" compares as 2.5.
					numberText1 = numberText1.Replace("%", "");
					numberText2 = numberText2.Replace("%", "");
					number1 = 0.0;
					number2 = 0.0;
					// The direction comes from this column's entry in the grid's sort object.
					if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
					{
						double parsed1;
						if (!ConversionUtils.IsNumeric(numberText1))
						{
							parsed1 = double.MaxValue;
						}
						else
						{
							parsed1 = ConversionUtils.ToDouble_WithHandlingSpecificValues(numberText1);
						}
						number1 = parsed1;
						double parsed2;
						if (!ConversionUtils.IsNumeric(numberText2))
						{
							parsed2 = double.MaxValue;
						}
						else
						{
							parsed2 = ConversionUtils.ToDouble_WithHandlingSpecificValues(numberText2);
						}
						number2 = parsed2;
					}
					else
					{
						double parsed1;
						if (!ConversionUtils.IsNumeric(numberText1))
						{
							parsed1 = double.MinValue;
						}
						else
						{
							parsed1 = ConversionUtils.ToDouble_WithHandlingSpecificValues(numberText1);
						}
						number1 = parsed1;
						double parsed2;
						if (!ConversionUtils.IsNumeric(numberText2))
						{
							parsed2 = double.MinValue;
						}
						else
						{
							parsed2 = ConversionUtils.ToDouble_WithHandlingSpecificValues(numberText2);
						}
						number2 = parsed2;
					}
					e.Result = number1.CompareTo(number2);
                    break;
				// Blank or null text sorts after non-blank text in both directions. It gets 1 when
				// ascending and -1 when descending, where smaller values go last. Two non-blank
				// values are compared with plain string CompareTo.
				case ColumnValueType.TextLTR:
					if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
					{
						if (((e.Value1 == null) || (Strings.Trim(ConversionUtils.ToString(e.Value1)) == "")) && ((e.Value2 == null) || (Strings.Trim(ConversionUtils.ToString(e.Value2)) == "")))
						{
							e.Result = 0;
						}
						else if ((e.Value1 == null) || (Strings.Trim(ConversionUtils.ToString(e.Value1)) == ""))
						{
							e.Result = 1;
						}
						else if ((e.Value2 == null) || (Strings.Trim(ConversionUtils.ToString(e.Value2)) == ""))
						{
							e.Result = -1;
						}
						else
						{
							e.Result = ConversionUtils.ToString(e.Value1).CompareTo(ConversionUtils.ToString(e.Value2));
						}
						break;
					}
					if (((e.Value1 == null) || (Strings.Trim(ConversionUtils.ToString(e.Value1)) == "")) && ((e.Value2 == null) || (Strings.Trim(ConversionUtils.ToString(e.Value2)) == "")))
					{
						e.Result = 0;
					}
					else if ((e.Value1 == null) || (Strings.Trim(ConversionUtils.ToString(e.Value1)) == ""))
					{
						e.Result = -1;
					}
					else if ((e.Value2 == null) || (Strings.Trim(ConversionUtils.ToString(e.Value2)) == ""))
					{
						e.Result = 1;
					}
					else
					{
						e.Result = ConversionUtils.ToString(e.Value1).CompareTo(ConversionUtils.ToString(e.Value2));
					}
					break;
				// Unparsable dates become DateTime.MaxValue when ascending and DateTime.MinValue
				// when descending, which again places them last.
				case ColumnValueType.Date:
					if (sortObject[sortObject.IndexOf(e.ColIndex)].SortOrder == iGSortOrder.Ascending)
					{
						ascendingDate1 = DateTime.MaxValue;
						ascendingDate2 = DateTime.MaxValue;
						parsedDate1 = default(DateTime);
						if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out parsedDate1))
						{
							ascendingDate1 = parsedDate1;
						}
						parsedDate2 = default(DateTime);
						if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out parsedDate2))
						{
							ascendingDate2 = parsedDate2;
						}
						e.Result = ascendingDate1.CompareTo(ascendingDate2);
						break;
					}
					DateTime descendingDate1 = DateTime.MinValue;
					DateTime descendingDate2 = DateTime.MinValue;
					parsedDate1 = default(DateTime);
					if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value1), out parsedDate1))
					{
						descendingDate1 = parsedDate1;
					}
					parsedDate2 = default(DateTime);
					if (ConversionUtils.TryParseDateTime(ConversionUtils.ToString(e.Value2), out parsedDate2))
					{
						descendingDate2 = parsedDate2;
					}
					e.Result = descendingDate1.CompareTo(descendingDate2);
					break;
				// RTL text is ranked as a number. Numeric text counts by its value, "yes" in any
				// case counts as 1 and anything else as 0, so yes/no columns sort as flags. Both
				// directions share the same mapping.
				case ColumnValueType.TextRTL:
					rtlValue1 = double.MaxValue;
					rtlValue2 = double.MaxValue;
					rtlText1 = ConversionUtils.ToString(e.Value1);
					rtlText2 = ConversionUtils.ToString(e.Value2);
					if (ConversionUtils.IsNumeric(rtlText1))
					{
						rtlValue1 = ConversionUtils.ToDouble_WithHandlingSpecificValues(rtlText1);
					}
					else if (ConversionUtils.ToString(e.Value1).ToLower() == "yes")
					{
						rtlValue1 = 1.0;
					}
					else
					{
						rtlValue1 = 0.0;
					}
					if (ConversionUtils.IsNumeric(rtlText2))
					{
						rtlValue2 = ConversionUtils.ToDouble_WithHandlingSpecificValues(rtlText2);
					}
					else if (ConversionUtils.ToString(e.Value2).ToLower() == "yes")
					{
						rtlValue2 = 1.0;
					}
					else
					{
						rtlValue2 = 0.0;
					}
					e.Result = rtlValue1.CompareTo(rtlValue2);
					break;
			}
		}
		
		/// <summary>
		/// Rebuilds the chart points in the current row order, so bar N matches grid row N. Hidden
		/// rows still get a point but are kept out of the legend, and a change of exactly 0 keeps
		/// the default point colour.
		/// </summary>
		private void CustomIGrid1_AfterContentsSorted(object sender, EventArgs e)
		{
			this._BarChart.Series["BarChart"].Points.Clear();

			for (int i = 0; i < this.CustomIGrid1.Rows.Count; i++)
			{
				iGRow row = this.CustomIGrid1.Rows[i];
				double indexChange = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(row.Cells["indexchange"].Value));
				DataPoint point = this._BarChart.AddPoint("BarChart", row.Key, indexChange, true, "", false);
				if (!row.Visible)
				{
					this._BarChart.Series["BarChart"].Points[this._BarChart.Series["BarChart"].Points.IndexOf(point)].IsVisibleInLegend = false;
				}

                if (indexChange > 0) { point.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor; }
                else if (indexChange < 0) { point.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor; }
			}
			// Scrolls back to the first row after each sort.
			if (this.CustomIGrid1.Rows.Count > 0)
			{
				this.CustomIGrid1.Rows[0].EnsureVisible();
			}
		}

		/// <summary>
		/// Sets alternating row colours from the column's theme colour set. Only visible rows are
		/// counted, so hidden rows do not break the stripes. Columns whose theme colour matches
		/// none of the four cases keep the default colours set first.
		/// </summary>
		private void CustomIGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
		{
			iGCell cell = this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
			int visibleRowIndex = this.VisibleRowIndex(e.RowIndex);

			e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
			e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

			AvailableColumnInfo info = AvailableColumnsService.Instance.GetColumnInfo(cell.ColKey, true);
			clsMarketWatchColumnColor color = null;
			switch (info.ThemeColor)
			{
				case ColumnColor.DefaultColor:
					color = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
					break;

				case ColumnColor.UpColor:
					color = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
					break;

				case ColumnColor.DownColor:
					color = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
					break;

				case ColumnColor.PriceColor:
					color = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
					break;
			}

			if (color == null) { return; }

			// Odd visible rows use the Odd colours and even ones use the Even colours.
			e.ForeColor = (visibleRowIndex % 2) != 0 ? color.Odd_ForeColor : color.Even_ForeColor;
			e.BackColor = (visibleRowIndex % 2) != 0 ? color.Odd_BackColor : color.Even_BackColor;
			
			// Year-to-date progress text is coloured by its sign, and zero gets the down colour.
			if (cell.ColKey == "ProgressYTDPrcnt")
			{
				double ytdProgress = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(cell.Value));
				e.ForeColor = ((ytdProgress > 0.0)) ? ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor : ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
			}
		}

		/// <summary>
		/// Paints the impact cell. It draws a translucent bar from the cell's left edge, whose
		/// length is the value's share of _MaxValue, then draws the value text centred in the up or
		/// down colour. Example: value -2.5, _MaxValue 5 and a 120 px cell give a 60 px bar at
		/// alpha 90 in the down colour. Errors are logged instead of leaving the paint handler.
		/// </summary>
		private void CustomIGrid1_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
		{
	        try
	        {
	            using (new CGraphicsMeasurement("CustomIGrid1_CustomDrawCellForeground"))
	            {
	                iGCell cell = this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
	                // The Company column is left to the grid's own drawing.
	                if ((cell == null) || (cell.Col.Key == "Company"))
	                {
	                    return;
	                }

	                Font columnFont = CustomIGrid1.GetColumnFont(e.RowIndex, e.ColIndex, false);
	                
	                string s = ConversionUtils.ToString(this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex].Value);
	                
	                double impactValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(s);
	                
	                Rectangle rect = new Rectangle(e.Bounds.X, e.Bounds.Y + 1, e.Bounds.Width, e.Bounds.Height - 2);
	                
	                double barWidth = 0.0;
	                // While _MaxValue is still 0, as it is right after UpdateChartData, the bar
	                // width stays 0 and only the text is drawn.
	                if (_MaxValue != 0.0)
	                {
	                    barWidth = (Math.Abs(impactValue) / _MaxValue) * rect.Width;
	                }
	                
	                RectangleF rectf = new RectangleF(rect.X, rect.Y, (float) barWidth, rect.Height);
	                
	                Color transparent = Color.Transparent;
	                
	                if (impactValue > 0.0) {
	                    transparent = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
	                }
	                else if (impactValue <= 0.0)
	                {
	                    transparent = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
	                }
	                
	                SolidBrush brush = new SolidBrush(Color.FromArgb(90, transparent.R, transparent.G, transparent.B));
	                try
	                {
	                    e.Graphics.FillRectangle(brush, rectf);
	                }
	                finally
	                {
	                    if (brush != null)
	                    {
	                        brush.Dispose();
	                    }
	                }

	                StringFormat format = null;
	                if (GlobalFlags.IsArabic)
	                {
	                    format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DEFAULT, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
	                }
	                else
	                {
	                    format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DEFAULT, StringAlignment.Center, StringAlignment.Center);
	                }

	                SolidBrush brush2 = new SolidBrush(transparent);
	                try
	                {
	                    TextUtils.DrawString(e.Graphics, s, columnFont, brush2, rect, format);
	                }
	                finally
	                {
	                    if (brush2 != null)
	                    {
	                        brush2.Dispose();
	                    }
	                }
	            }
			}
            catch (Exception eError)
            {
                ServerLogger.Instance.LogError(eError);
            }
		}
		
		/// <summary>
		/// Header row 1, column 0 is the spanning cell that InitGrid adds. Clicking it opens the
		/// index calculation link and cancels the grid's own click handling. Clicking the primary
		/// sort column while it is descending flags the next sort to reset to list order.
		/// </summary>
		private void CustomIGrid1_ColHdrClick(object sender, iGColHdrClickEventArgs e)
		{
			if ((e.RowIndex == 1) && (e.ColIndex == 0))
			{
				OpenLinkInBrowserService.Instance.OpenLinkDirectly(AppConfiguration.GetInstance.Links.IndexCalculationURL);
				e.DoDefault = false;
			}
			else if (this.CustomIGrid1.SortObject.Count > 0)
			{
				if ((this.CustomIGrid1.SortObject[0].ColIndex == e.ColIndex) && (this.CustomIGrid1.SortObject[0].SortOrder == iGSortOrder.Descending))
				{
					this._IndexNeedResortingToNone = true;
				}
			}
		}

		/// <summary>
		/// When flagged, drops all sort criteria and moves the rows back into list order through
		/// ResetSorting, which also rebuilds the chart.
		/// </summary>
		private void CustomIGrid1_BeforeContentsSorted(object sender, EventArgs e)
		{
			if (this._IndexNeedResortingToNone)
			{
				this._IndexNeedResortingToNone = false;
				this.CustomIGrid1.SortObject.Clear();
				this.ResetSorting();
			}
		}

		#endregion

		/// <summary>
		/// Saves the current settings as the defaults that the constructor reads for the next
		/// screen of this type. GetProperties first copies the live state into _Properties.
		/// </summary>
		private void OnClosing(object sender, CancelEventArgs e)
		{
			clsProperties properties = this.GetProperties();
			clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
			_Properties.SetNeedSerializeDefaultProperties(true);
		}

		#endregion

		#region Data update virtual methods

		/// <summary>
		/// Rebuilds the grid rows and chart points for the current list. Each symbol gets a hidden
		/// row keyed by its symbol and a bar kept out of the legend. A row becomes visible only
		/// when HandleQuoteMessage receives a numeric analysed value for it. An empty WatchlistID
		/// leaves both the grid and the chart cleared.
		/// </summary>
		public void UpdateChartData()
		{
			this.CustomIGrid1.Rows.Clear();
			this._BarChart.ClearData();
			if (string.IsNullOrEmpty(_Properties.WatchlistID))
			{
				return;
			}
			// Index entries are dropped from the rows, whereas QuoteSymbols calls GetCompanies
			// with false and keeps them.
			string[] companies = this.GetCompanies(_Properties.WatchlistID, true);
			for (int i = 0; i < companies.Length; i++)
			{
				string symbol = companies[i];
				iGRow row = this.CustomIGrid1.Rows.Add();
				row.Visible = false;
				row.Key = symbol;
				CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(symbol);
				// A symbol without company info still gets its row and bar, but no Company cell.
				if (company != null)
				{
					row.Cells["Company"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(company, company.Name, GridIconType.Ticker);
				}
				double indexChange = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(this.CustomIGrid1.Rows[symbol].Cells["indexchange"].Value));
				DataPoint point = this._BarChart.AddPoint("BarChart", symbol, indexChange, true, "", false);
				this._BarChart.Series["BarChart"].Points[this._BarChart.Series["BarChart"].Points.IndexOf(point)].IsVisibleInLegend = false;
			}
			// Resetting the maximum hides all impact bars until GetMaxValue runs on the first
			// analysed-value update.
			_MaxValue = 0.0;
			// Tells the quotes service that the subscription changed, only after the rows exist,
			// because HandleQuoteMessage ignores symbols that have no row.
			QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
			if (this.CustomIGrid1.Rows.Count > 0)
			{
				this.CustomIGrid1.CurRow = this.CustomIGrid1.Rows[0];
				this.CustomIGrid1.CurRow.Selected = true;
				this.CustomIGrid1.CurRow.EnsureVisible();
			}
			// Also runs when there are no rows; ChangedRow then leaves the selection state with a
			// null symbol and a value of 0.
			this.ChangedRow();
			this.UpdateWindowTitle();
			_PnlProgress.ColumnsSummary.Properties = _Properties.ColumnsSummaryProperties;
		}

		/// <summary>
		/// Returns the symbols for the current mode: the watchlist's entries, its category entries,
		/// or the entries of the selected sector. ignoreIndexes drops index entries, or the
		/// general-index entry for categories. A null watchlist, or no mode flag set, gives an
		/// empty array.
		/// </summary>
		private string[] GetCompanies(string watchlistID, bool ignoreIndexes)
		{
			if (watchlistID == null)
			{
				return new string[0];
			}
			List<string> stockList = new List<string>();
			List<CompanyRowInfo> companies = new List<CompanyRowInfo>();
			if (_Properties.AnalizeGeneralIndex_Vs_Companies)
			{
				companies = WatchlistsService.Instance.GetWatchlist(watchlistID);
				if (ignoreIndexes)
				{
					companies = companies.IgnoreIndexes();
				}
				stockList = companies.ToSymbols();
			}
			else if (_Properties.AnalizeGeneralIndex_Vs_Sectors)
			{
				companies = WatchlistsService.Instance.GetWatchlistCategories(watchlistID);
				if (ignoreIndexes)
				{
					companies = companies.IgnoreCategoriesGeneralIndex();
				}
				stockList = companies.ToSymbols();
			}
			else if (_Properties.AnalizeSectorIndex_Vs_Companies)
			{
				companies = WatchlistsService.Instance.GetWatchlist(watchlistID).GetSector(_Properties.SectorID);
				if (ignoreIndexes)
				{
					companies = companies.IgnoreIndexes();
				}
				stockList = companies.ToSymbols();
			}
			return stockList.ToArray();
		}

		/// <summary>
		/// Reinitialises the chart with one text-axis series named "BarChart", hidden axis labels
		/// and no legend. It then refreshes the sector menu, picks a default market if none is
		/// stored, and sets the tracked index and mode check marks for the active mode. Finally it
		/// clears the index figures, repaints, and rebuilds the data through ResetScreen.
		/// </summary>
		protected void LoadReport(clsIndexAnalysisProperties properties)
		{
			_BarChart.InitChart(X_AxisValueType.Text, LegendStyle.Row, System.Windows.Forms.DataVisualization.Charting.Docking.Top);
			 _BarChart.ChartAreas[0].AxisX.LabelStyle.ForeColor = Color.Transparent;
			 _BarChart.ChartAreas[0].AxisX.LabelStyle.Enabled = false;
			_BarChart.AddSeries("BarChart", "", Color.Transparent, X_AxisValueType.Text);
			_BarChart.Legends.Clear();
			_BarChart.ShowCursor();

			this.FillSectors();

			// With no watchlist stored and at least one market in the picker, the first market's
			// Tag becomes the watchlist and the mode resets to general index versus companies.
			if ((_MBI_WatchListsToolBarItemControl.MenuItems.Count > 0) && string.IsNullOrEmpty(_Properties.WatchlistID))
			{
				properties.WatchlistID = ConversionUtils.ToString(_MBI_WatchListsToolBarItemControl.MenuItems[0].Tag);
				properties.SectorID = "";
				properties.AnalizeGeneralIndex_Vs_Companies = true;
				properties.AnalizeSectorIndex_Vs_Companies = false;
				properties.AnalizeGeneralIndex_Vs_Sectors = false;
			}
			_MBI_WatchListsToolBarItemControl.UpdateMarketText(properties.WatchlistID);
			_MBI_WatchListsToolBarItemControl.Tag = properties.WatchlistID;

			// The first mode flag that is set picks the index name, the message drawn above the
			// chart, the symbol whose quotes feed the header, and the toolbar item shown as
			// checked.
			if (properties.AnalizeGeneralIndex_Vs_Companies)
			{
				_IndexName = TcTextTranslation.ArabizingFormText("مؤشر السوق", 2);
				_IndexChangeValueMessage = TcTextTranslation.ArabizingFormText("مؤشر أداء السوق", 8) + _IndexName;
				_CurrentIndexSymbol = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(properties.WatchlistID);
				_GeneralIndex_MBI.Checked = true;
				_Sectors_MBI.Checked = false;
				_General_VS_Sectors_MBI.Checked = false;
			}
			else if (properties.AnalizeSectorIndex_Vs_Companies)
			{
				CategoryRowInfo sector = MarketsInfoService.Instance.GetCategory(_Properties.SectorID);

				_IndexName = "";

				if (sector != null)
				{
					_IndexName = sector.Name;
				}

				_IndexChangeValueMessage = TcTextTranslation.ArabizingFormText("مؤشر أداء السوق", 8) + _IndexName;
				_CurrentIndexSymbol = MarketsInfoService.Instance.GetSectorSymbol(properties.WatchlistID, properties.SectorID);
				_GeneralIndex_MBI.Checked = false;
				_Sectors_MBI.Checked = true;
				_General_VS_Sectors_MBI.Checked = false;
			}
			else if (properties.AnalizeGeneralIndex_Vs_Sectors)
			{
				_IndexName = TcTextTranslation.ArabizingFormText("مؤشر السوق", 2);
				_IndexChangeValueMessage = TcTextTranslation.ArabizingFormText("مؤشر أداء السوق", 9) + _IndexName;
				_CurrentIndexSymbol = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(properties.WatchlistID);
				_GeneralIndex_MBI.Checked = false;
				_Sectors_MBI.Checked = false;
				_General_VS_Sectors_MBI.Checked = true;
			}
			
			// Clearing the figures makes the chart header show "--" until HandleQuoteMessage sees
			// a quote for the new _CurrentIndexSymbol.
			_IndexClose = null;
			_IndexChange = null;
			_IndexChangePercent = null;
			
			this.UpdateIndexInfo();
			
			_PnlChartIndexInfo.Invalidate();
			_PnlCompanyInfo.Invalidate();
			// ResetScreen calls UpdateChartData, which rebuilds rows and bars for the properties
			// set above.
			this.ResetScreen();
			this.UpdateWindowTitle();
			_Properties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
			_PnlProgress.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;
		}

		/// <summary>
		/// Pushes the tracked index name, figures and symbol into the header control and repaints
		/// it. It runs on each load and on each quote for the tracked index.
		/// </summary>
		private void UpdateIndexInfo()
		{
			_PnlIndexInfo.IndexName = _IndexName;
			_PnlIndexInfo.IndexClose = _IndexClose;
			_PnlIndexInfo.IndexChange = _IndexChange;
			_PnlIndexInfo.IndexChangePercent = _IndexChangePercent;
			_PnlIndexInfo.CurrentIndexSymbol = _CurrentIndexSymbol;
			_PnlIndexInfo.Invalidate();
		}
		
		/// <summary>
		/// Recreates the grid columns from the column catalogue for this screen and adds a second
		/// header row whose first cell spans four columns. It then applies grid colours from the
		/// application settings and header colours from the theme.
		/// </summary>
		protected virtual void InitGrid()
		{
			this.CustomIGrid1.Rows.Clear();
			this.CustomIGrid1.Cols.Clear();
			this.CustomIGrid1.RowHeader.Visible = false;

			var infoArray = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.IndexAnalysis, AvailableColumnCategory.None);
			foreach (AvailableColumnInfo info in infoArray) 
			{
				iGCol col = null;
				if (info.Name == "Company")
				{
					col = this.CustomIGrid1.AddColumnWithIcons(info.Name, info.Caption, info.Width, info.NeedNumbersFont, new List<ColumIconDetails>() { new ColumIconDetails(GridIconType.Ticker, 1) }, true, false);
				}
				else
				{
					col = this.CustomIGrid1.AddDefaultColumn(info.Name, info.Caption, info.Width, info.NeedNumbersFont, true, false);
				}

				if (info.Name == "indexchange")
				{
					col.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
					col.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
					// Foreground custom drawing lets CustomIGrid1_CustomDrawCellForeground paint
					// the impact bar for this column.
					col.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
				}

				// Columns cannot be reordered, so the header cells addressed by column index below
				// keep pointing at the same columns.
				col.AllowMoving = false;
			}

			// Header row 1, cell 0 spans four columns, and CustomIGrid1_ColHdrClick treats a click
			// on it as a link.
			CustomIGrid1.Header.Rows.Count = 2;
			CustomIGrid1.Header.Cells[1, 0].SpanCols = 4;
			CustomIGrid1.Header.Cells[1, 0].TextAlign = iGContentAlignment.MiddleCenter;
			// An empty form text (the forms' table is keyed by hidden strings) strips nothing;
			// String.Replace throws on it.
			string previousEvent = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("الحدث السابق", 188);
			foreach (iGColHdr cell in CustomIGrid1.Header.Cells)
			{
				if (!object.Equals(cell.Value, null) && previousEvent != "")
				{
					cell.Value = ConversionUtils.ToString(cell.Value).Replace(previousEvent, "");
				}
			}
			CustomIGrid1.Header.Cells[0, 1].Value = TcTextTranslation.ArabizingFormText("تأثير أداء مكونات السوق", 51);
			CustomIGrid1.Header.Cells[1, 0].Value = TcTextTranslation.ArabizingFormText("اظهار طريقة احتساب مؤشر أداء السوق", 189);

			CustomIGrid1.Header.Cells[0, 1].ForeColor = ObtaRia.Main.CurrentTheme.IndexAnalysis_AlertColor;
			CustomIGrid1.Header.Cells[0, 2].ForeColor = ObtaRia.Main.CurrentTheme.IndexAnalysis_AlertColor;
			CustomIGrid1.Header.Cells[1, 0].ForeColor = ObtaRia.Main.CurrentTheme.IndexAnalysis_AlertColor;

			this.CustomIGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
			this.CustomIGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;

			this.CustomIGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
			this.CustomIGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

			this.CustomIGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
			this.CustomIGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
			this.CustomIGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
			this.CustomIGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
			
			this.CustomIGrid1.Header_BackColor1 = ObtaRia.Main.CurrentTheme.Grid_Header_BackColor1;
			this.CustomIGrid1.Header_BackColor2 = ObtaRia.Main.CurrentTheme.Grid_Header_BackColor2;
			this.CustomIGrid1.Header_ForeColor = ObtaRia.Main.CurrentTheme.Grid_Header_ForeColor;
		}

		/// <summary>
		/// Reads the current row into _Symbol, its company name and its impact value, and
		/// auto-links other screens when a symbol exists. It then moves the chart cursor to the
		/// matching bar and repaints the company band. With no current row, the symbol is null and
		/// the value is 0.
		/// </summary>
		private void ChangedRow()
		{
			this._Symbol = null;
			this._SymbolArabicName = null;
			this._IndexChangeValue = 0.0;

			string selectedSymbol = this.GetSelectedSymbol();
			if (!string.IsNullOrEmpty(selectedSymbol))
			{
				this.PerformAutoLink(selectedSymbol);
			}
			this._Symbol = selectedSymbol;
			this._SymbolArabicName = MarketsInfoService.Instance.GetCompanyName(_Symbol);
			if (this.CustomIGrid1.CurRow == null)
			{
				this._IndexChangeValue = 0.0;
			}
			else
			{
				this._IndexChangeValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(this.CustomIGrid1.CurRow.Cells["indexchange"].Value));
			}
			// Finds the bar whose AxisLabel equals the symbol. The cursor position is index + 1,
			// the same offset that BarChart_CursorPositionChanging subtracts.
			int pointIndex = -1;
			foreach (DataPoint point in this._BarChart.Series["BarChart"].Points)
			{
				if (point.AxisLabel == this._Symbol)
				{
					pointIndex = this._BarChart.Series["BarChart"].Points.IndexOf(point);
					break;
				}
			}
			if (pointIndex != -1)
			{
				this._BarChart.ChartAreas[0].CursorX.SetCursorPosition(pointIndex + 1);
			}
			_PnlCompanyInfo.Invalidate();
		}

		/// <summary>
		/// Returns null when there is no current row or its index is past the row count; otherwise
		/// it returns the row key, which is the symbol.
		/// </summary>
		private string GetSelectedSymbol()
		{
			if (this.CustomIGrid1.CurRow == null)
			{
				return null;
			}
			if (this.CustomIGrid1.CurRow.Index >= this.CustomIGrid1.Rows.Count)
			{
				return null;
			}
			return this.CustomIGrid1.CurRow.Key;
		}

		
		/// <summary>
		/// Turns a row index into its position among visible rows by subtracting the hidden rows up
		/// to and including it, clamped at 0. Example: with rows 1 and 3 hidden, row 4 gives 4 - 2
		/// = 2.
		/// </summary>
		private int VisibleRowIndex(int curRowIndex)
		{
			int visibleRow = curRowIndex;
			for (int i = 0; i <= curRowIndex; i++)
			{
				if (!this.CustomIGrid1.Rows[i].Visible)
				{
					visibleRow--;
				}
			}

			if (visibleRow < 0)
			{
				visibleRow = 0;
			}

			return visibleRow;
		}
		
		#endregion
		
		#region Grid sorting

		/// <summary>
		/// Applies one quote update. If the symbol is the tracked index, its close, change and
		/// percent feed the header panels. If the symbol has a row, LastTrading and
		/// ProgressYTDPrcnt take index-specific or stock fields, and the analysed value goes into
		/// indexchange. Row visibility then follows whether that value is numeric, the sorter is
		/// told of each change, and the chart point is re-added at the row's position.
		/// </summary>
		private void HandleQuoteMessage(QuoteMessage update)
		{
			string symbol = update.CompanyInfo.Symbol;
			bool index = MarketsInfoService.Instance.IsIndex(symbol);

			if (symbol == _CurrentIndexSymbol)
			{
				FieldInfo close = null;
				FieldInfo indexChange = null;
				FieldInfo indexChangePercent = null;

				// Close, absolute change and percent come from FullData. A
				// missing key or a special-symbol value leaves the field null, which the header
				// paints as "--".
				if (!Common.ConversionUtils.IsValueSpecialSymbol(update.FullData.ContainsKey("ClosingPrice") ? update.FullData["ClosingPrice"].OriginalValue : null))
				{
					close = update.FullData["ClosingPrice"];
				}
				if (!Common.ConversionUtils.IsValueSpecialSymbol(update.FullData.ContainsKey("Ch") ? update.FullData["Ch"].OriginalValue : null))
				{
					indexChange = update.FullData["Ch"];
				}
				if (!Common.ConversionUtils.IsValueSpecialSymbol(update.FullData.ContainsKey("Change") ? update.FullData["Change"].OriginalValue : null))
				{
					indexChangePercent = update.FullData["Change"];
				}

				this._IndexClose = close;
				this._IndexChange = indexChange;
				this._IndexChangePercent = indexChangePercent;

				this.UpdateIndexInfo();
				_PnlChartIndexInfo.Invalidate();
			}

			// Updates for symbols without a row stop here, after any header update.
			if (!this.CustomIGrid1.Rows.KeyExists(symbol))
			{
				return;
			}

		    iGRow row = null;
			row = this.CustomIGrid1.Rows[symbol];

			string oldLastTrading = ConversionUtils.ToString(row.Cells["LastTrading"].Value);
			
			// Index rows show their closing price as the last trade and their Ch field as
			// progress, while other rows use their own LastTrading and ProgressYTDPrcnt fields.
			// The old texts are kept for the sorter.
			if (index)
			{
				if (update.ChangedData.ContainsKey("ClosingPrice"))
				{
					row.Cells["LastTrading"].Value = update.ChangedData["ClosingPrice"].FormattedValue;
				}
			}
			else
			{
				if (update.ChangedData.ContainsKey("LastTrading"))
				{
					row.Cells["LastTrading"].Value = update.ChangedData["LastTrading"].FormattedValue;
				}
			}

			string oldProgress = ConversionUtils.ToString(row.Cells["ProgressYTDPrcnt"].Value);

			if (index)
			{
				if (update.ChangedData.ContainsKey("Ch"))
				{
					row.Cells["ProgressYTDPrcnt"].Value = update.ChangedData["Ch"].FormattedValue;
				}
			}
			else
			{
				if (update.ChangedData.ContainsKey("ProgressYTDPrcnt"))
				{
					row.Cells["ProgressYTDPrcnt"].Value = update.ChangedData["ProgressYTDPrcnt"].FormattedValue;
				}
			}

			// The analysed value is the indexchange field, except in sector mode, where the
			// PrcntChng field fills the indexchange column.
			string AnalyzedValueID = "indexchange";
			
			if (this._Properties.AnalizeSectorIndex_Vs_Companies)
			{
				AnalyzedValueID = "PrcntChng";
			}

			// Everything below runs only when the update carries the analysed value; other updates
			// leave the chart, the maximum and row visibility untouched.
			if (update.ChangedData.ContainsKey(AnalyzedValueID))
			{
				string oldIndexChange = ConversionUtils.ToString(row.Cells["indexchange"].Value);
				row.Cells["indexchange"].Value = update.ChangedData[AnalyzedValueID].FormattedValue;
				// The maximum is recomputed over all rows on every such update, so bar widths stay
				// relative to the largest current value.
				this.GetMaxValue();
				_PnlCompanyInfo.Invalidate();
				
				// The band value for the selected symbol is refreshed here only when the same
				// update also carries ProgressYTDPrcnt.
				if ((symbol == this._Symbol) && update.ChangedData.ContainsKey("ProgressYTDPrcnt"))
				{
					this._IndexChangeValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(row.Cells["indexchange"].Value));
					_PnlCompanyInfo.Invalidate();
				}

				string indexChangeText = ConversionUtils.ToString(row.Cells["indexchange"].Value);
				// A blank or non-numeric analysed value hides the row and a numeric one shows it;
				// the bar of a hidden row is kept out of the legend.
				if ((string.IsNullOrEmpty(indexChangeText)) || !ConversionUtils.IsNumeric(indexChangeText))
				{
					if (row.Visible)
					{
						row.Visible = false;
					}
				}
				else if (!row.Visible)
				{
					row.Visible = true;
				}
				
				if (!row.Visible)
				{
					foreach (DataPoint point in this._BarChart.Series["BarChart"].Points)
					{
						if (point.AxisLabel == symbol)
						{
							this._BarChart.Series["BarChart"].Points[this._BarChart.Series["BarChart"].Points.IndexOf(point)].IsVisibleInLegend = false;
							break;
						}
					}
				}

				this._GridSorter.CellValueChanged(row.Cells["LastTrading"], oldLastTrading);
				this._GridSorter.CellValueChanged(row.Cells["ProgressYTDPrcnt"], oldProgress);
				this._GridSorter.CellValueChanged(row.Cells["indexchange"], oldIndexChange);

				// _sourceIndex is read after the sorter has been told of the changes. The new
				// point is then moved from where AddPoint put it to that row index, so bar order
				// keeps matching row order. Example: row at index 2 and point added at index 40
				// means the point is removed from 40 and inserted at 2.
				this._sourceIndex = this.CustomIGrid1.Rows[symbol].Index;
				double indexChange = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(this.CustomIGrid1.Cells[symbol, "indexchange"].Value));
				DataPoint point2 = this._BarChart.AddPoint("BarChart", symbol, indexChange, true, "", false);
				this._targetIndex = this._BarChart.Series["BarChart"].Points.IndexOf(point2);
				if (this._sourceIndex != this._targetIndex)
				{
					this._BarChart.Series["BarChart"].Points.RemoveAt(this._targetIndex);
					this._BarChart.Series["BarChart"].Points.Insert(this._sourceIndex, point2);
				}
				// A zero value leaves the point's default colour, as in
				// CustomIGrid1_AfterContentsSorted.
				if (indexChange > 0.0)
				{
					point2.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
				}
				else if (indexChange < 0.0)
				{
					point2.Color = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
				}
			}
		}

		/// <summary>
		/// Largest absolute analysed value over all rows, hidden ones included. Example: values
		/// 1.2, -3.4 and 0.5 give 3.4.
		/// </summary>
		private void GetMaxValue()
		{
			_MaxValue = 0.0;
			foreach (iGRow row in this.CustomIGrid1.Rows)
			{
				_MaxValue = Math.Max(_MaxValue, Math.Abs(ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(row.Cells["indexchange"].Value))));
			}
		}
		
		/// <summary>
		/// Restores list order. Rows are moved to the front in the order GetSector returns for the
		/// stored watchlist and sector, and rows not in that list stay after them. Hidden rows are
		/// shown during the moves and hidden again afterwards, so they keep their hidden state. An
		/// empty list leaves the order as it is.
		/// </summary>
		private void ResetSorting()
		{
			List<string> sectorSymbols = WatchlistsService.Instance.GetWatchlist(_Properties.WatchlistID).GetSector(_Properties.SectorID).ToSymbols();
			if (sectorSymbols.Count < 1)
			{
				return;
			}

			List<string> hiddenRows = new List<string>();
			for (int i = 0; i < this.CustomIGrid1.Rows.Count; i++)
			{
				iGRow row = this.CustomIGrid1.Rows[i];
				if (!row.Visible)
				{
					hiddenRows.Add(row.Key);
					row.Visible = true;
				}
			}

			int index = 0;
			for (int j = 0; j < sectorSymbols.Count; j++)
			{
				if (this.CustomIGrid1.Rows.KeyExists(sectorSymbols[j]))
				{
					this.CustomIGrid1.Rows[sectorSymbols[j]].Move(index);
					index++;
				}
			}

			foreach (string hiddenRowKey in hiddenRows)
			{
				if (this.CustomIGrid1.Rows.KeyExists(hiddenRowKey))
				{
					this.CustomIGrid1.Rows[hiddenRowKey].Visible = false;
				}
			}
			// Rebuilds the chart points to match the restored row order.
			this.CustomIGrid1_AfterContentsSorted(null, null);
		}
		
		#endregion
	
		#region Screen painting
		
		/// <summary>
		/// Paints the centred header above the chart. The first line is the index message, and the
		/// second is the title followed by "change (percent) symbol". The second line is centred on
		/// secondLineWidth, the combined measured width plus a 10 px gap.
		/// </summary>
		private void PnlChartIndexInfo_Paint(object sender, PaintEventArgs e)
		{
	        try
	        {
	            string strIndexChange = (_IndexChange == null) ? "--" : _IndexChange.FormattedValue;
	            string strIndexChangePercent = (_IndexChangePercent == null) ? "--" : _IndexChangePercent.FormattedValue;
	            int textX = 10;
	            int textY = 10;
	            string strTitle = TcTextTranslation.ArabizingFormText("أداء المؤشر:", 10);
	            string strValue = string.Format(TcTextTranslation.ArabizingFormText("{0} ({1}) {2}", 7), strIndexChange, strIndexChangePercent, _CurrentIndexSymbol);
	            int secondLineWidth = (int) (TextUtils.MeasureString(e.Graphics, strTitle, _NormalFont.Font).Width + TextUtils.MeasureString(e.Graphics, strValue, _NormalFont.NonResizableFont).Width + 10f);
	            Color priceColor = GetPriceColor();
	            
	            // Left to right, the message is centred on line one, then the title and the
	            // coloured value follow left to right from a centred start. Example: a 700 px
	            // panel and a 300 px second line start at x = 200.
	            if (!GlobalFlags.IsArabic)
	            {
	                int iLen = (int) TextUtils.MeasureString(e.Graphics, _IndexChangeValueMessage, _NormalFont.NonResizableFont).Width;
	                textX = (int) ((_PnlChartIndexInfo.Width - iLen) / 2.0);
	                SolidBrush brush = new SolidBrush(_IndexName_FontColor);
	                try
	                {
	                    TextUtils.DrawString(e.Graphics, _IndexChangeValueMessage, _NormalFont.NonResizableFont, brush, textX, textY);
	                }
	                finally
	                {
	                    if (brush != null)
	                    {
	                        brush.Dispose();
	                    }
	                }
	                
	                textY = 30;
	                textX = (int) ((_PnlChartIndexInfo.Width - secondLineWidth) / 2.0);
	                
	                SolidBrush brush2 = new SolidBrush(_Spliter_FontColor2);
	                try
	                {
	                    TextUtils.DrawString(e.Graphics, strTitle, _NormalFont.NonResizableFont, brush2, textX, textY);
	                }
	                finally
	                {
	                    if (brush2 != null)
	                    {
	                        brush2.Dispose();
	                    }
	                }

	                textX = (int) (textX + (TextUtils.MeasureString(e.Graphics, strTitle, _NormalFont.Font).Width + 10f));
	                SolidBrush brush3 = new SolidBrush(priceColor);
	                try
	                {
	                    TextUtils.DrawString(e.Graphics, strValue, _NormalFont.NonResizableFont, brush3, textX, textY);
	                    // Returning inside try still disposes brush3 in finally, and it skips the
	                    // right-to-left drawing below.
	                    return;
	                }
	                finally
	                {
	                    if (brush3 != null)
	                    {
	                        brush3.Dispose();
	                    }
	                }
	            }

	            // Right to left, the second line is reversed: the coloured value is drawn first at
	            // the centred start and the title after it, both with a right-to-left format.
	            StringFormat format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DEFAULT, StringAlignment.Far, StringAlignment.Near, StringFormatFlags.DirectionRightToLeft);

	            textX = (int) (((_PnlChartIndexInfo.Width - ((int) TextUtils.MeasureString(e.Graphics, _IndexChangeValueMessage, _NormalFont.NonResizableFont).Width)) / 2.0));
	            SolidBrush brush4 = new SolidBrush(_IndexName_FontColor);
	            try
	            {
	                TextUtils.DrawString(e.Graphics, _IndexChangeValueMessage, _NormalFont.NonResizableFont, brush4, textX, textY, format);
	            }
	            finally
	            {
	                if (brush4 != null)
	                {
	                    brush4.Dispose();
	                }
	            }
	            
	            textY = 30;
	            textX = (int) ((_PnlChartIndexInfo.Width - secondLineWidth) / 2.0);
	            
	            SolidBrush brush5 = new SolidBrush(priceColor);
	            try
	            {
	                TextUtils.DrawString(e.Graphics, strValue, _NormalFont.NonResizableFont, brush5, textX, textY, format);
	            }
	            finally
	            {
	                if (brush5 != null)
	                {
	                    brush5.Dispose();
	                }
	            }
	            
	            textX = textX + ((int) (TextUtils.MeasureString(e.Graphics, strValue, _NormalFont.NonResizableFont).Width + 10f));
	            
	            SolidBrush brush6 = new SolidBrush(_Spliter_FontColor2);
	            try
	            {
	                TextUtils.DrawString(e.Graphics, strTitle, _NormalFont.NonResizableFont, brush6, textX, textY, format);
	            }
	            finally
	            {
	                if (brush6 != null)
	                {
	                    brush6.Dispose();
	                }
	            }
            }
            catch (Exception eError)
            {
                ServerLogger.Instance.LogError(eError);
            }
		}

		/// <summary>
		/// Colour for the index change: the up colour above zero, the down colour below zero, and
		/// the secondary header colour when the change is zero or not yet known.
		/// </summary>
		private Color GetPriceColor()
		{
			Color color = _Spliter_FontColor2;
			if (_IndexChange != null)
			{
				if (_IndexChange.DoubleValue > 0.0)
				{
					color = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
				}
				else if (_IndexChange.DoubleValue < 0.0)
				{
					color = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
				}
			}
			return color;
		}

		/// <summary>
		/// Fills an inset band with the selected-row colour, then writes the selected symbol's name
		/// and its impact value coloured by sign. Left to right, the name sits at the left and the
		/// value, preceded by its label, is right-aligned. Right to left, the name sits at the
		/// right and the bracketed value at the left, with the points label after it.
		/// </summary>
		private void PnlCompanyInfo_Paint(object sender, PaintEventArgs e)
		{
	        try
	        {
	            using (new CGraphicsMeasurement("PnlCompanyInfo_Paint"))
	            {
	                // The band starts 0x39 px in from the left, is 0x4d px narrower than the
	                // panel's right edge and stops 5 px above the bottom. Example: a 700 px panel
	                // gives a band from x 57 that is 623 px wide.
	                Rectangle rect = new Rectangle(this._PnlCompanyInfo.ClientRectangle.Left + 0x39, 0, this._PnlCompanyInfo.ClientRectangle.Right - 0x4d, this._PnlCompanyInfo.ClientRectangle.Height - 5);
	                SolidBrush brush = new SolidBrush(_SelectedRow_BackColor);
	                try
	                {
	                    e.Graphics.FillRectangle(brush, rect);
	                }
	                finally
	                {
	                    if (brush != null)
	                    {
	                        brush.Dispose();
	                    }
	                }
	                int x;
	                int textX;
	                
	                if (!GlobalFlags.IsArabic)
	                {
	                    x = rect.Left + 10;
	                    textX = x;
	                    int textWidth = (int) TextUtils.MeasureString(e.Graphics, _IndexChangeValueMessage, _NormalFont.Font).Width;
	                    SolidBrush brush2 = new SolidBrush(_IndexName_FontColor);
	                    try
	                    {
	                        TextUtils.DrawString(e.Graphics, _SymbolArabicName, _NormalFont.Font, brush2, textX, 10f);
	                    }
	                    finally
	                    {
	                        if (brush2 != null)
	                        {
	                            brush2.Dispose();
	                        }
	                    }
	                    
	                    string s = TcTextTranslation.ArabizingFormText("الـ:", 11);
	                    string impactText = string.Format("{0}", this._IndexChangeValue);
	                    Color color = _Spliter_FontColor2;
	                    if (this._IndexChangeValue > 0.0)
	                    {
	                        color = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
	                    }
	                    else if (this._IndexChangeValue < 0.0)
	                    {
	                        color = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
	                    }
	                    
	                    // textX starts at rect.Right minus x, where x is rect.Left + 10, and the
	                    // value is drawn ending there. The label then moves a further x plus its
	                    // own width to the left. Example: Left 57, Right 680 and a 40 px value put
	                    // the value at 573.
	                    textX = rect.Right - x;
	                    textWidth = (int) TextUtils.MeasureString(e.Graphics, impactText, _NormalFont.Font).Width;
	                    textX -= textWidth;
	                    
	                    SolidBrush brush3 = new SolidBrush(color);
	                    try
	                    {
	                        TextUtils.DrawString(e.Graphics, impactText, _NormalFont.Font, brush3, textX, 10f);
	                    }
	                    finally
	                    {
	                        if (brush3 != null)
	                        {
	                            brush3.Dispose();
	                        }
	                    }
	                    textX -= x;	
	                    textWidth = (int) TextUtils.MeasureString(e.Graphics, s, _NormalFont.Font).Width;
	                    textX -= textWidth;
	                    
	                    SolidBrush brush4 = new SolidBrush(_Spliter_FontColor2);
	                    try
	                    {
	                        TextUtils.DrawString(e.Graphics, s, _NormalFont.Font, brush4, textX, 10f);
	                        return;
	                    }
	                    finally
	                    {
	                        if (brush4 != null)
	                        {
	                            brush4.Dispose();
	                        }
	                    }
	                }

	                StringFormat format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DEFAULT, StringAlignment.Far, StringAlignment.Near, StringFormatFlags.DirectionRightToLeft);
	                
	                textX = rect.Right - 10;
	                int rtlTextWidth = (int) TextUtils.MeasureString(e.Graphics, _SymbolArabicName, _NormalFont.Font).Width;
	                textX -= rtlTextWidth;
	                
	                SolidBrush brush5 = new SolidBrush(_IndexName_FontColor);
	                try
	                {
	                    TextUtils.DrawString(e.Graphics, _SymbolArabicName, _NormalFont.Font, brush5, textX, 10f, format);
	                }
	                finally
	                {
	                    if (brush5 != null)
	                    {
	                        brush5.Dispose();
	                    }
	                }
	                
	                string pointsText = TcTextTranslation.ArabizingFormText("نقطة", 11);
	                string rtlImpactText = string.Format(TcTextTranslation.ArabizingFormText("({0})", 12), this._IndexChangeValue);
	                Color color2 = _Spliter_FontColor2;
	                if (this._IndexChangeValue > 0.0)
	                {
	                    color2 = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
	                }
	                else if (this._IndexChangeValue < 0.0)
	                {
	                    color2 = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
	                }
	                
	                textX = rect.Left + 10;
	                rtlTextWidth = (int) TextUtils.MeasureString(e.Graphics, rtlImpactText, _NormalFont.Font).Width;
	                SolidBrush brush6 = new SolidBrush(color2);
	                try
	                {
	                    TextUtils.DrawString(e.Graphics, rtlImpactText, _NormalFont.Font, brush6, textX, 10f, format);
	                }
	                finally
	                {
	                    if (brush6 != null)
	                    {
	                        brush6.Dispose();
	                    }
	                }
	                
	                textX += rtlTextWidth + 10;
	                rtlTextWidth = (int) TextUtils.MeasureString(e.Graphics, pointsText, _NormalFont.Font).Width;
	                
	                SolidBrush brush7 = new SolidBrush(_Spliter_FontColor2);
	                try
	                {
	                    TextUtils.DrawString(e.Graphics, pointsText, _NormalFont.Font, brush7, textX, 10f, format);
	                }
	                finally
	                {
	                    if (brush7 != null)
	                    {
	                        brush7.Dispose();
	                    }
	                }
	            }
            }
            catch (Exception eError)
            {
                ServerLogger.Instance.LogError(eError);
            }
		}
		#endregion

		public void UpdateAutoLinkScreen(string symbol)
		{
		}
		
		// IScreen implementation
		void IScreen.PrintPreviewScreen()
		{
			this.PrintPreviewWindow();
		}

		/// <summary>
		/// Both grid print paths print without row lines; chart printing is offered separately on
		/// the context menu.
		/// </summary>
		public override void PrintPreviewWindow()
		{
			_PrintPreview.PrintingStyle = iGPrintingStyle.NoRowLines;
			_PrintPreview.PrintPreview(this.CustomIGrid1);
		}

		void IScreen.PrintScreen()
		{
			this.PrintWindow();
		}
		
		public override void PrintWindow()
		{
			_PrintPreview.PrintingStyle = iGPrintingStyle.NoRowLines;
			_PrintPreview.Print(this.CustomIGrid1);
		}

		/// <summary>
		/// If the stored market is no longer in the picker, falls back to its first entry, or an
		/// empty ID, and reloads. The grid container and the data are then reset.
		/// </summary>
		void IScreen.Reset()
		{
			if (!_MBI_WatchListsToolBarItemControl.IsSelectedMarketAlreadyExist(_Properties.WatchlistID))
			{
				_Properties.WatchlistID = ((_MBI_WatchListsToolBarItemControl.MenuItems.Count > 0) ? ConversionUtils.ToString(_MBI_WatchListsToolBarItemControl.MenuItems[0].Tag) : "");
				this.LoadReport(_Properties);
			}

			_PnlProgress.Reset();
			this.ResetScreen();
		}
		
		#region Updates methods
		/// <summary>
		/// Rebuild entry point used by LoadReport and Reset.
		/// </summary>
		public void ResetScreen()
		{
			this.UpdateChartData();
		}

		public void OnMarketOpenReset(string marketAbrv)
		{
		}
		
		public void NotesUpdated(string symbol) { }
		#endregion
		
		#region Context menu methods
		
		/// <summary>
		/// Creates the symbol context menu for the grid. Shared company items come first, then
		/// chart print preview and print, export, column auto-fill, the columns summary toggle and
		/// screen properties. ContextMenuSymbolOpening hides several of these items and separators
		/// in multi-selection mode.
		/// </summary>
		private void BuildContextMenuSymbol()
		{
			// Create symbol context menu
			_ContextMenuSymbol = new ContextMenuSymbolControl(175, this);
			_ContextMenuSymbol.Opening += new CancelEventHandler(ContextMenuSymbolOpening);
			this.CustomIGrid1.ContextMenuStrip = _ContextMenuSymbol;

			_ContextMenuSymbol.AddItem_CompanyNameItem();
			_ContextMenuSymbol.AddItem_OpenInScreenItem();
			_ContextMenuSymbol.AddItem_AddCompanyToWatchlist(true, this);
			_ContextMenuSymbol.AddItem_BrokerBuyAndSellItem();
			
			ContextMenuSymbol_BarChart_PrintPreview = _ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("معاينة الرسم البياني", 22), ObtaRia.Main.CurrentTheme.DockPanel_OptionsMenu_PrintPreviewWindow, null, new EventHandler(ContextMenuSymbol_BarChart_PrintPreview_Click));
			ContextMenuSymbol_BarChart_Print = _ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("طباعة الرسم البياني", 23), ObtaRia.Main.CurrentTheme.DockPanel_OptionsMenu_PrintWindow, null, new EventHandler(ContextMenuSymbol_BarChart_Print_Click));
			ContextMenuSymbol_BarChart_ExportToImage_Separator = _ContextMenuSymbol.AddSeparator();
			
			_ContextMenuSymbol.AddItem_ExportTo(false, true);
			
			ContextMenuSymbol_ColumnsAutoFill = _ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("جعل مساحة الأعمدة تلائم حجم الشاشة", 67), ObtaRia.Main.CurrentTheme.ColumnAutoFill, null, new EventHandler(ContextMenuSymbol_ColumnsAutoFill_Click));
			ContextMenuSymbol_ColumnsAutoFill_Separator = _ContextMenuSymbol.AddSeparator();
			
			_ShowColumnsSummaryToolStripMenuItem = _ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("عرض ملخص الأعمدة", 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon, null, new EventHandler(ContextMenuSymbol_ColumnsSummary_Click));
			ContextMenuSymbol_ColumnsSummary_Separator = _ContextMenuSymbol.AddSeparator();

			ContextMenuSymbol_Properties = _ContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("خصائص الشاشة", 12), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, new EventHandler(this.ContextMenuSymbol_Properties_Click));
		}
		
		/// <summary>
		/// Key of the current row, or null for an empty grid.
		/// </summary>
		public string GetCompanySymbol()
		{
			if (this.CustomIGrid1.Rows.Count < 1) { return null; }
			iGRow row = this.CustomIGrid1.Rows[this.CustomIGrid1.CurRowIndex];
			return row.Key;
		}

		public AutoLinkColor GetAutoLinkColor()
		{
			return base.AutoLink;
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

		/// <summary>
		/// Switches to the given market in general-index-versus-companies mode and clears any
		/// sector.
		/// </summary>
		public void SelectWatchlist(string watchlistID)
		{
			_Properties.WatchlistID = watchlistID;
			_Properties.SectorID = "";
			_Properties.AnalizeGeneralIndex_Vs_Companies = true;
			_Properties.AnalizeSectorIndex_Vs_Companies = false;
			_Properties.AnalizeGeneralIndex_Vs_Sectors = false;
			LoadReport(_Properties);
		}

		/// <summary>
		/// Key of the first selected row, or null when the grid is empty or nothing is selected.
		/// </summary>
		public string GetActiveSymbol()
		{
			if (this.CustomIGrid1.Rows.Count < 1) { return null; }
			if (this.CustomIGrid1.SelectedRows.Count < 1) { return null; }
			
			return this.CustomIGrid1.SelectedRows[0].Key;
		}

		/// <summary>
		/// Cancels opening on an empty grid, hides the single-company and chart items when several
		/// companies are selected, and reloads the watchlist list each time the menu opens.
		/// </summary>
		protected virtual void ContextMenuSymbolOpening(object sender, CancelEventArgs e)
		{
			if (this.CustomIGrid1.Rows.Count < 1)
			{
				e.Cancel = true;
			}

			bool bIsInMultipleCompaniesMode = this.GetGrid().IsGridInMultiSelectionMode();

			_ContextMenuSymbol.ContextMenuSymbol_CompanyNameItem.Visible = !bIsInMultipleCompaniesMode;
			_ContextMenuSymbol.ContextMenuSymbol_OpenScreen.Visible = !bIsInMultipleCompaniesMode;
			_ContextMenuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible = !bIsInMultipleCompaniesMode;

			ContextMenuSymbol_BarChart_PrintPreview.Visible = !bIsInMultipleCompaniesMode;
			ContextMenuSymbol_BarChart_Print.Visible = !bIsInMultipleCompaniesMode;
			ContextMenuSymbol_BarChart_ExportToImage_Separator.Visible = !bIsInMultipleCompaniesMode;

			ContextMenuSymbol_ColumnsSummary_Separator.Visible = !bIsInMultipleCompaniesMode;

			ContextMenuSymbol_Properties.Visible = !bIsInMultipleCompaniesMode;

			_ContextMenuSymbol.LoadAvailableWatchlists();
		}

		private void ContextMenuSymbol_BarChart_PrintPreview_Click(object sender, EventArgs e)
		{
			this._BarChart.Printing.PrintPreview();
		}
		
		private void ContextMenuSymbol_BarChart_Print_Click(object sender, EventArgs e)
		{
			this._BarChart.Printing.Print(true);
		}
		
		/// <summary>
		/// Turns auto-fill back on and applies it immediately; the next manual column resize turns
		/// it off again.
		/// </summary>
		private void ContextMenuSymbol_ColumnsAutoFill_Click(object sender, EventArgs e)
		{
			_Properties.ColumnsAutoFill = true;
			this.DoResize();
		}
		
		private void ContextMenuSymbol_ColumnsSummary_Click(object sender, EventArgs e)
		{
			this._PnlProgress.ChangeColumnsSummaryVisibility();
		}
		
		private void ContextMenuSymbol_Properties_Click(object sender, EventArgs e)
		{
			this.OpenIndexAnalysisPropertiesScreen();
		}

		/// <summary>
		/// The dialog edits a clone, so cancelling leaves _Properties untouched; on OK the dialog's
		/// properties replace it and the report reloads. The row and column hints are passed only
		/// for the ColumnsSummary tab.
		/// </summary>
		protected virtual void OpenIndexAnalysisPropertiesScreen(string currentTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
		{
			IndexAnalysisPropertiesDialog dialog = new IndexAnalysisPropertiesDialog((clsIndexAnalysisProperties)clsPropertiesReadWrite.CloneProperties(_Properties), this);
			dialog.StartPosition = FormStartPosition.CenterParent;
			
			if (currentTab != null)
			{
				dialog.CurrentTab = currentTab;
			}
			
			if (currentTab == "ColumnsSummary")
			{
				dialog.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
				dialog.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
			}
			
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				clsIndexAnalysisProperties properties = dialog.Properties;
				_Properties = properties;
				LoadReport(properties);
			}
		}

		#endregion
		
		#region IQuotesSubscriber implimentation
		
		// Properties
		public HashSet<string> QuoteSymbols()
		{
			// Markets excluded from the picker subscribe to nothing. Otherwise index entries are
			// kept by passing false, unlike the grid rows, so they stay subscribed.
			if ((_MBI_WatchListsToolBarItemControl != null) && _MBI_WatchListsToolBarItemControl.MarketsToIgnore.Contains(_Properties.WatchlistID))
			{
				return new HashSet<string>();
			}

			return new HashSet<string>(this.GetCompanies(_Properties.WatchlistID, false));
		}

		public HashSet<string> QuoteRealTimeColumns()
		{
			// Every grid column except Company, plus the index fields and both analysed-value
			// fields that HandleQuoteMessage reads.
			HashSet<string> columns = new HashSet<string>();

			foreach (iGCol col in this.CustomIGrid1.Cols)
			{
				if (col.Key == "Company") { continue; }

				columns.Add(col.Key);
			}
			
			columns.Add("ClosingPrice");
			columns.Add("Ch");
			columns.Add("Change");
			columns.Add("indexchange");
			columns.Add("PrcntChng");

			return columns;
		}
		
		public string QuoteFilterID()
		{
			return "";
		}

		// Methods
		public void PushQuoteUpdates(List<QuoteMessage> updates)
		{
			// Updates are dropped once the screen is disposed or before its window handle exists.
			// Updates without CompanyInfo are skipped because HandleQuoteMessage reads the symbol
			// from it.
			if (!(this.IsDisposed || !this.IsHandleCreated))
			{
				foreach (var update in updates)
				{
					if (update.CompanyInfo != null)
					{
						this.HandleQuoteMessage(update);
					}
				}
			}
		}

		/// <summary>
		/// In single-selection mode this returns the current row's symbol, which is null on an
		/// empty grid. In multi-selection mode it collects visible, non-empty keys from the
		/// selected cells first, then from the selected rows.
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
				foreach (iGCell oCell in CustomIGrid1.SelectedCells)
				{
					if (oCell.Row.Visible)
					{
						string symbol = oCell.RowKey;
						if (!string.IsNullOrEmpty(symbol))
						{
							selectedSymbols.Add(symbol);
						}
					}
				}
			}
			
			if (CustomIGrid1.SelectedRows != null)
			{
				foreach (iGRow oRow in CustomIGrid1.SelectedRows)
				{
					if (oRow.Visible)
					{
						string symbol = oRow.Key;
						if (!string.IsNullOrEmpty(symbol))
						{
							selectedSymbols.Add(symbol);
						}
					}
				}
			}

			return selectedSymbols;
		}

		#endregion
	}
}
