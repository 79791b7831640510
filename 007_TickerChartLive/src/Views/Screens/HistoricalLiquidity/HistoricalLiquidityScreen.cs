/*
 * Shows one company's liquidity history as a grid and a bar chart in a docked screen, then keeps
 * both current from a live feed. Choosing a symbol, interval, period or chart series leads to
 * LoadReport or UpdateChartData, which clear the views, tell the topic service the subscription
 * changed and queue LoadHistoricalData on the async worker. That method fetches the history and
 * posts FillHistoricalLiquidityData to the UI thread with BeginInvoke; the fill writes the rows in
 * reverse of the loaded order, builds the chart points and merges feed records that were buffered
 * meanwhile. The feedActivated flag decides whether PushLiquidityRealTimeUpdates buffers a feed
 * record in m_IncomingMessages or writes it straight into the grid, chart and loaded info; that
 * method does its check and write under a lock. All settings live in one
 * clsHistoricalLiquidityProperties object, which is saved, restored, cloned and edited through a
 * properties dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.VisualBasic;
using Common;
using Common.AsyncWorker;
using Common.ServerLogger;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using TickerChartDocking.Docking;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.Markets;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Highlight;
using TickerChartLive.Services.HistoricalLiquidity;
using TickerChartLive.Services.InstantLiquidity;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ChartControl.BarChart;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.CompanySummary;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Views.Dailogs.InstantLiquidity;
using TickerChartLive.Views.Dialogs.HistoricalLiquidity;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
using PenMapper = RalreVel.TickerDrawing.TechnicalDrawing.PenMapper;
using ObtaRia;
using TickerChartLib;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.Printing;
using CustomLabel = FenvoVo.CustomControls.CustomLabel;

namespace TickerChartLive.Views.Screens.HistoricalLiquidity
{
    public partial class HistoricalLiquidityScreen : TCDockContent, IScreen, IContextMenuInfo, IHistoricalLiquiditySubscriber
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Symbol whose data is on screen. UpdateChartData replaces it only after the market
        /// service has returned company info for the new symbol, so an unknown symbol leaves the
        /// previous one in place.
        /// </summary>
        private string m_CompanySymbol = "";
        /// <summary>
        /// Working settings for interval, period, from-date, chart series, columns and summaries.
        /// The constructor loads the defaults and SetProperties swaps in a whole object, while
        /// LoadReport copies only some fields from the object it is given.
        /// </summary>
        public clsHistoricalLiquidityProperties _Properties;
        /// <summary>
        /// Lock taken by PushLiquidityRealTimeUpdates around its feedActivated check and its write
        /// to either the grid or m_IncomingMessages.
        /// </summary>
        private readonly object m_MarketLiquidityFeedDataLockObject = new object();
        // @using locking mechanism when accessing the list and calling its methods, so that the client will not gett as exception while accessing (Add/Access...) 
        private List<HistoricalLiquidityRecordInfo> m_IncomingMessages = new List<HistoricalLiquidityRecordInfo>();
        /// <summary>
        /// Translated caption for the date line of chart tooltips. CreateChartPoint uses it and
        /// AddChartDataPoint passes it to the chart.
        /// </summary>
        private string m_TooltipDate = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Date", 25);
        /// <summary>
        /// Fill-docked message that is made visible instead of data when the symbol is unknown,
        /// belongs to an excluded market or its market is not authorized.
        /// </summary>
        private WarningMessageControl _WarningMessage;
        private CustomAutoHideToolbar _AutoHideToolbar;
        private Panel _Panel1;
        private SplitContainer _SplitContainer;
        private CustomGridContainerControl _CustomGridContainer;
        private CustomLabel _lblLoading;
        private BarChartControl _BarChart;
        private CompanySummaryBarControl _companySummaryBarControl;
        private FlatAutoHideToolbarItem _PeriodItem;

        private FlatAutoHideToolbarItem _IntervalItem;

        private FlatAutoHideToolbarItem _ChartMainSeriesSourceItem;
        private FlatAutoHideToolbarItem _HelpButtonItem;

        public FlatAutoHideToolbarSeprator _AutoCompleteSeparator = new FlatAutoHideToolbarSeprator();
        public CustomAutoCompleteTextBoxControl _AutoCompleteTextBox;
        private FlatToolbarSubItem _Mnu_Period_Today;
        private FlatToolbarSubItem _Mnu_Period_Yesterday;
        private FlatToolbarSubItem _Mnu_Period_2Days;
        private FlatMenuStripSeparator _Mnu_Period_Separator1;
        private FlatToolbarSubItem _Mnu_Periods_Days5;
        private FlatToolbarSubItem _Mnu_Period_Days14;
        private FlatMenuStripSeparator _Mnu_Period_Separator2;
        private FlatToolbarSubItem _Mnu_Period_Month1;
        private FlatToolbarSubItem _Mnu_Period_Months2;
        private FlatToolbarSubItem _Mnu_Period_Months3;
        private FlatToolbarSubItem _Mnu_Period_Months6;
        private FlatMenuStripSeparator _Mnu_Period_Separator3;
        private FlatToolbarSubItem _Mnu_Period_YearToDate;
        private FlatToolbarSubItem _Mnu_Period_Years1;
        private FlatToolbarSubItem _Mnu_Period_Years2;
        private FlatToolbarSubItem _Mnu_Period_Years3;
        private FlatMenuStripSeparator _Mnu_Period_Separator4;
        private FlatToolbarSubItem _Mnu_Period_CusomPeriod;

        /// <summary>
        /// Latest load request handed to the async worker, keyed by this window's GUID.
        /// </summary>
        private clsRequestInfo m_LoadingDataRequest = null;
        /// <summary>
        /// Loaded history for the current symbol. It is null while a load runs or after a failed
        /// load, and then FillHistoricalLiquidityData and the chart's average line both draw
        /// nothing.
        /// </summary>
        private HistoricalLiquidityInfo m_HistoricalLiquidityInfo;
        private clsRequestInfo m_FeedRequestInfo;
        /// <summary>
        /// False from the moment a symbol is requested until the loaded rows are in the grid. While
        /// it is false, feed records are buffered instead of being applied to the cleared grid.
        /// </summary>
        private bool feedActivated = false;
        /// <summary>
        /// Points collected during one fill and handed to the chart in a single call that replaces
        /// any earlier points.
        /// </summary>
        private List<DataPoint> m_ChartPoints = new List<DataPoint>();
        /// <summary>
        /// Set returned by Symbols. It stays null until LiquidityDetails has seen a known symbol,
        /// and then holds only that symbol.
        /// </summary>
        private HashSet<string> internalsymbols;

        private ContextMenuSymbolControl _ContextMenu;
        private FlatContextMenuSubItem m_BarChart_PrintPreviewItemCotnextMenu;
        private FlatContextMenuSubItem m_BarChart_PrintItemCotnextMenu;
        private FlatContextMenuSubItem m_ColumnsAutoFillItemCotnextMenu;
        private FlatContextMenuSubItem m_ShowColumnsSummaryItemCotnextMenu;
        private FlatContextMenuSubItem m_PropreatiesItemCotnextMenu;

        /// <summary>
        /// Grid printer shared by PrintWindow and PrintPreviewWindow; each sets the colour
        /// single-layout style before use.
        /// </summary>
        private iGPrintManager m_PrintManager = new iGPrintManager();

        #region Constructor
        /// <summary>
        /// Releases the designer container when one is set, then the base dock content. The feed
        /// unsubscription is done separately, in the Disposed handler.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region "Designer Code"

        /// <summary>
        /// Sets only form-level size, name and caption and hooks Disposed. The child controls are
        /// built afterwards in InitDesigner, which the constructor calls next.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // MDI_Child_HistoricalLiquidity
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(564, 506);
            Name = "HistoricalLiquidityScreen";
            Text = "Instant Liquidity";
            Disposed += new System.EventHandler(this.MDI_Child_HistoricalLiquidity_Disposed);
            ResumeLayout(false);
        }

        #endregion

        public override ScreenType Type
        {
            // Screen type used by the open-screen limit check and by CloneScreen's permission
            // check.
            get { return ScreenType.HistoricalLiquidity; }
        }

        public override System.Drawing.Size DefaultSize
        {
            get
            {
                // the minimum horiztonal size that can view all toolbar items
                return new System.Drawing.Size(930, 500);
            }
        }

        public override string GetWatchlistID()
        {
            return null;
        }

        /// <summary>
        /// The screen is allowed only when the Liquidity feature is authorized and the number of
        /// open screens of this type does not exceed the limit; either failure returns false.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Liquidity)) return false;
                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(this.Type)) return false;
                return true;
            }
        }

        /// <summary>
        /// The getter reports the last accepted symbol. The setter reloads through UpdateChartData
        /// first and then shows the value in the toolbar symbol box.
        /// </summary>
        public string CompanySymbol
        {
            get { return m_CompanySymbol; }
            set
            {
                UpdateChartData(value);
                _AutoCompleteTextBox.SetSelectedItem(value);
            }
        }

        /// <summary>
        /// Setting the interval stores it and rebuilds the report. ReFillPeriodSubItems inside
        /// LoadReport may then replace the stored period with one the new interval offers.
        /// </summary>
        public HistoricalLiquidity_Interval HistoricalLiquidityInterval
        {
            get { return _Properties.HistoricalLiquidityInterval; }
            set
            {
                _Properties.HistoricalLiquidityInterval = value;
                LoadReport(_Properties, false);
            }
        }

        /// <summary>
        /// The setter only stores the period and reloads, so a caller sets
        /// HistoricalLiquidity_FromDate first, as the period toolbar handler does.
        /// </summary>
        public HistoricalLiquidity_Period HistoricalLiquidityPeriod
        {
            get
            {
                return _Properties.HistoricalLiquidityPeriod;
            }
            set
            {
                _Properties.HistoricalLiquidityPeriod = value;
                LoadReport(_Properties, false);
            }
        }

        /// <summary>
        /// Changing the source rebuilds the chart under the new title and reloads, because every
        /// point's Y value is read from the chosen record value.
        /// </summary>
        public HistoricalLiquidity_ChartSeriesSource HistoricalLiquidityChartSeriesSource
        {
            get { return _Properties.HistoricalLiquidityChartSeriesSource; }
            set
            {
                _Properties.HistoricalLiquidityChartSeriesSource = value;
                LoadReport(_Properties, false);
            }
        }

        /// <summary>
        /// Dock layout key: the full type name and the window GUID, joined by a comma.
        /// </summary>
        protected override string GetPersistString()
        {
            return this.GetType().ToString() + "," + this.WindowGUID;
        }

        /// <summary>
        /// The custom title is used when set. When it is empty, the company info is attached and a
        /// suffix is built from the translated From and Liquidity texts and the current from-date
        /// in dd/MM/yyyy form.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            var info = new CompanyWindowTitleInfo();
            info.Title = new WindowTitleTextItem(this.CustomTitle);
            if (String.IsNullOrEmpty(info.Title.Text))
            {
                // get the info of the company
                info.CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
                info.TitleEndExtraParams.Add(new WindowTitleTextItem(String.Format("{0} {1}: {2}", TcTextTranslation.ArabizingFormText("From", 1), TcTextTranslation.ArabizingFormText("Liquidity", 0), ConversionUtils.ToString(_Properties.HistoricalLiquidity_FromDate, "dd/MM/yyyy"))));
            }

            return info;
        }

        /// <summary>
        /// The getter refreshes _Properties from the live controls before returning it, so saving
        /// or cloning sees the current grid layout, symbol and summary settings.
        /// </summary>
        public TickerChartLive_Properties.clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((TickerChartLive_Properties.clsHistoricalLiquidityProperties)value); }
        }

        /// <summary>
        /// Writes the window identity, tab settings, grid layout text, symbol, auto-link and
        /// columns-summary state into _Properties and returns that same object, not a copy.
        /// </summary>
        private TickerChartLive_Properties.clsHistoricalLiquidityProperties GetProperties()
        {
            _Properties.WindowGUID = this.WindowGUID;
            _Properties.Title = CustomTitle;
            GetTabProperties(_Properties);

            _Properties.IGridLayout = CustomIGrid1.LayoutObject.Text;
            _Properties.Symbol = CompanySymbol;
            _Properties.AutoLink = this.AutoLink;
            _Properties.ShowColumnsSummary = m_ShowColumnsSummaryItemCotnextMenu.Checked;
            m_ShowColumnsSummaryItemCotnextMenu.Checked = _Properties.ShowColumnsSummary;
            _Properties.ColumnsSummaryProperties = this._CustomGridContainer.ColumnsSummary.Properties;
            return this._Properties;
        }

        /// <summary>
        /// Restores a saved screen. It replaces _Properties, sets the title, tabs and auto-link,
        /// shows the symbol, then runs LoadReport with a grid rebuild, which also reloads the data.
        /// The grid layout text is applied only after InitGrid has recreated the columns, because
        /// clearing the columns would throw the layout away.
        /// </summary>
        private void SetProperties(clsHistoricalLiquidityProperties lProperties)
        {
            _Properties = lProperties;
            this.CustomTitle = _Properties.Title;
            SetTabProperties(_Properties);
            this.AutoLink = _Properties.AutoLink;
            // Set on the field directly so that the ResetScreen inside LoadReport loads this
            // symbol.
            m_CompanySymbol = _Properties.Symbol;
            _AutoCompleteTextBox.SetSelectedItem(_Properties.Symbol);
            LoadReport(_Properties, true);
            CustomIGrid1.LayoutObject.Text = _Properties.IGridLayout;
            // Visibility is toggled rather than set, so it is toggled only when the menu check
            // differs from the setting.
            if (_Properties.ShowColumnsSummary != m_ShowColumnsSummaryItemCotnextMenu.Checked)
            {
                _CustomGridContainer.ChangeColumnsSummaryVisibility();
            }
        }



            /// <summary>
            /// Shorthand for the container's main grid, which all grid handling here goes through.
            /// </summary>
            private CustomGrid CustomIGrid1
        {
            get { return this._CustomGridContainer.MainGrid; }
        }

        public HistoricalLiquidityScreen()
        {
            // The order matters. InitDesigner creates the controls that InitGrid, the property
            // setup and the toolbar build all use.
            InitializeComponent();
            InitDesigner();
            // The columns exist before the texts are set: under Mono a text's layout resizes the
            // grid there, and its resize handler sizes the last column.
            InitGrid();

            // The defaults are read after the grid exists and before SetControlsProperties, which
            // reads ShowCompanySummaryBar from them.
            _Properties = (clsHistoricalLiquidityProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsHistoricalLiquidityProperties));
            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
            // The toolbar must exist before LoadReport, which writes its captions and its period
            // menu visibility.
            InitFlatToolbar();

            base.Toolbar = _AutoHideToolbar;
            // The context menu is built before the summary toggle below, because that toggle
            // raises the visibility event that flips this menu's check.
            BuildContextMenuSymbol();

            // Registered before the first load so the topic service has this subscriber; the
            // Disposed handler unregisters it.
            HistoricalLiquidityTopicService.Instance.RegisterSubscriber(this);
            // First load, with the default settings.
            LoadReport(_Properties, false);
            // Toggled on only when saved as shown; SetProperties later toggles only when its
            // setting differs from the menu check.
            if (_Properties.ShowColumnsSummary)
            {
                _CustomGridContainer.ChangeColumnsSummaryVisibility();
            }
            // The summary properties from the defaults are applied after the visibility toggle.
            _CustomGridContainer.ColumnsSummary.Properties = this._Properties.ColumnsSummaryProperties;
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitDesigner()
        {
            _Panel1 = new Panel();
            // The panel above the chart draws its own legend text in PnlLegend_Paint.
            _Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.PnlLegend_Paint);
            _AutoHideToolbar = new CustomAutoHideToolbar();
            _WarningMessage = new WarningMessageControl(WarningMessageType.Default);
            _SplitContainer = new SplitContainer();
            _CustomGridContainer = new CustomGridContainerControl();

            _lblLoading = new CustomLabel();

            _BarChart = new BarChartControl();
            // PostPaint draws the dashed average line over the bars after every chart paint.
            _BarChart.PostPaint += Ctrl_BarChart1_PostPaint;
            _companySummaryBarControl = new CompanySummaryBarControl(this.Width);
            ((System.ComponentModel.ISupportInitialize)(this._BarChart)).BeginInit();
            this._SplitContainer.Panel1.SuspendLayout();
            this._SplitContainer.Panel2.SuspendLayout();
            this._SplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this._Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this._Panel1.Location = new System.Drawing.Point(0, 0);
            this._Panel1.Name = "Panel1";
            this._Panel1.Size = new System.Drawing.Size(564, 50);
            this._Panel1.TabIndex = 1;
            // 
            // FlatAutoHideToolbar
            // 
            this._AutoHideToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this._AutoHideToolbar.Location = new System.Drawing.Point(0, 0);
            this._AutoHideToolbar.Name = "FlatAutoHideToolbar";
            this._AutoHideToolbar.Padding = new System.Windows.Forms.Padding(5);
            this._AutoHideToolbar.Size = new System.Drawing.Size(564, 30);
            this._AutoHideToolbar.TabIndex = 28;
            this._AutoHideToolbar.TabStop = true;
            //
            // _WarningMessage
            //
            this._WarningMessage.BackColor = Main.CurrentTheme.ChildForm_BackColor;
            this._WarningMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this._WarningMessage.Message = Services.TextTranslation.TcTextTranslation.ArabizingFormText("No Data Found.", 22);
            this._SplitContainer.BackColor = System.Drawing.SystemColors.Control;
            this._SplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._SplitContainer.Location = new System.Drawing.Point(0, 30);
            this._SplitContainer.Name = "SplitContainer";
            // Horizontal orientation stacks the two panels: the grid in Panel1 on top, and the
            // legend panel with the chart in Panel2 below.
            this._SplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this._SplitContainer.Size = new System.Drawing.Size(564, 458);
            this._SplitContainer.SplitterDistance = 226;
            this._SplitContainer.TabIndex = 29;
            //
            // Panel1
            //
            this._SplitContainer.Panel1.Controls.Add(this._CustomGridContainer);
            // Inside Panel2 the legend panel docks to the top and the chart fills the rest.
            this._SplitContainer.Panel2.Controls.Add(this._Panel1);
            this._SplitContainer.Panel2.Controls.Add(this._BarChart);
            // 
            // _CustomGridContainer
            //
            this._CustomGridContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            // Clicking a summary cell's settings opens the properties dialog on that cell.
            this._CustomGridContainer.ColumnsSummary.SummaryCellSettingsOnClick += ColumnsSummaryCellSettings_Click;
            this._CustomGridContainer.ColumnsSummaryVisibilityChanged += CustomGridContainerColumnsSummaryVisibilityChanged;
            // 
            // IGrid1
            // 
            this.CustomIGrid1.ColDividerDoubleClick += new EvteRio.Windows.iGridLib.iGColDividerDoubleClickEventHandler(this.IGrid1_ColDividerDoubleClick);
            this.CustomIGrid1.ColWidthChanging += new EvteRio.Windows.iGridLib.iGColWidthEventHandler(this.IGrid1_ColWidthChanging);
            this.CustomIGrid1.Resize += new EventHandler(IGrid1_Resize);
            this.CustomIGrid1.CellDynamicFormatting += new EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventHandler(IGrid1_CellDynamicFormatting);
            this.CustomIGrid1.CustomDrawCellBackground += new EvteRio.Windows.iGridLib.iGCustomDrawCellEventHandler(IGrid1_CustomDrawCellBackground);
            this.CustomIGrid1.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.None;
            this.CustomIGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomIGrid1.Grid_Selection_ForeColor = System.Drawing.Color.Empty;
            this.CustomIGrid1.Header.Height = 25;
            this.CustomIGrid1.HotTracking = false;
            // These flags choose which parts of the grid layout go into the layout text that is
            // saved as IGridLayout.
            this.CustomIGrid1.LayoutObject.Flags = (EvteRio.Windows.iGridLib.iGLayoutFlags.MemberLayouts | EvteRio.Windows.iGridLib.iGLayoutFlags.HeaderBehavior)
                        | EvteRio.Windows.iGridLib.iGLayoutFlags.FreezingBehavior;
            this.CustomIGrid1.Location = new System.Drawing.Point(0, 0);
            this.CustomIGrid1.Name = "_IGrid1";
            this.CustomIGrid1.PageCapacity = 300;
            this.CustomIGrid1.SelCellsForeColor = System.Drawing.Color.Empty;
            this.CustomIGrid1.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
            this.CustomIGrid1.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
            this.CustomIGrid1.ShowHorizontalGridlines = true;
            this.CustomIGrid1.ShowVerticalGridlines = true;
            this.CustomIGrid1.SingleClickEdit = true;
            this.CustomIGrid1.Size = new System.Drawing.Size(564, 240);
            this.CustomIGrid1.TabIndex = 20;
            // 
            // _lblLoading
            //
            this._lblLoading.BackColor = System.Drawing.Color.Transparent;
            this._lblLoading.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._lblLoading.Location = new System.Drawing.Point(0, 488);
            this._lblLoading.Name = "_lblLoading";
            this._lblLoading.Size = new System.Drawing.Size(564, 18);
            this._lblLoading.TabIndex = 27;
            this._lblLoading.Text = "Loading Data ...";
            this._lblLoading.NonResizableFont = true;
            this._companySummaryBarControl.Dock = System.Windows.Forms.DockStyle.Top;
            this._companySummaryBarControl.Location = new System.Drawing.Point(0, 0);
            this._companySummaryBarControl.Name = "_companySummaryBarControl";
            this._companySummaryBarControl.Size = new System.Drawing.Size(this.CustomIGrid1.Width, 30);
            this._companySummaryBarControl.TabStop = true;
            //
            // BarChart1
            // 
            this._BarChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this._BarChart.Location = new System.Drawing.Point(0, 50);
            this._BarChart.Name = "_BarChart";
            this._BarChart.Size = new System.Drawing.Size(564, 178);
            this._BarChart.TabIndex = 0;
            this._BarChart.Text = "_BarChart";
            // WinForms resolves docking from the last added control backwards, so the loading
            // label takes the bottom edge and the summary bar and toolbar take the top before the
            // split container fills what is left. The warning message, added first, sits in front
            // and covers the split container whenever it is visible.
            this.Controls.Add(this._WarningMessage);
            this.Controls.Add(this._SplitContainer);
            this.Controls.Add(this._AutoHideToolbar);
            this.Controls.Add(this._companySummaryBarControl);
            this.Controls.Add(this._lblLoading);
            ((System.ComponentModel.ISupportInitialize)(this._BarChart)).EndInit();
            this._SplitContainer.Panel1.ResumeLayout(false);
            this._SplitContainer.Panel2.ResumeLayout(false);
            this._SplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #region " Control Events "


        /// <summary>
        /// Opens the properties dialog on its columns-summary tab, pointed at the clicked summary
        /// row and column.
        /// </summary>
        private void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
        {
            OpenHistoricalLiquidityPropertiesScreen("Columns Summary", rowIndex, colKey);
        }

        /// <summary>
        /// Keeps the menu check in step by flipping it on every visibility change. It therefore
        /// stays correct only while each change raises this event once and the check started in
        /// step.
        /// </summary>
        private void CustomGridContainerColumnsSummaryVisibilityChanged()
        {
            m_ShowColumnsSummaryItemCotnextMenu.Checked = !m_ShowColumnsSummaryItemCotnextMenu.Checked;
        }

        /// <summary>
        /// Rebuilds the grid from scratch. Rows and columns are cleared, one 80-pixel column is
        /// added for each visible-column key in the service's order, and gridline and selection
        /// colours come from the application's grid colours. Only the liquidity percent column gets
        /// custom background drawing, which IGrid1_CustomDrawCellBackground uses to draw its bar.
        /// </summary>
        private void InitGrid()
        {
            this.CustomIGrid1.Rows.Clear();
            this.CustomIGrid1.Cols.Clear();
            CustomIGrid1.RowHeader.Visible = false;

            string[] visibleColumns = TickerChartLive.Services.InstantLiquidity.InstantLiquidityVisibleColumns.Instance.GetVisibleColumns(TickerChartLive_Properties.InstantLiquidity_Type.HistoricalLiquidity);

            for (int i = 0; i <= visibleColumns.Length - 1; i++)
            {
                string columnKey = visibleColumns[i];
                string columnCaption = TickerChartLive.Services.InstantLiquidity.InstantLiquidityVisibleColumns.Instance.GetColumnCaption(columnKey);

                AvailableColumnInfo columnInformation = AvailableColumnsService.Instance.GetColumnInfo(columnKey, true);
                iGCol currentAddedCol = CustomIGrid1.AddDefaultColumn(columnKey, columnCaption, 80, columnInformation.NeedNumbersFont, false, false);

                if (columnKey == AvailableColumnsKeys.Liquidity_percent)
                {
                    currentAddedCol.CellStyle.CustomDrawFlags = EvteRio.Windows.iGridLib.iGCustomDrawFlags.Background;
                }
            }

            CustomIGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            CustomIGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;

            CustomIGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            CustomIGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

            // selection colors
            CustomIGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            CustomIGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            CustomIGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            CustomIGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

        }

        private void MDI_Child_HistoricalLiquidity_Disposed(object sender, EventArgs e)
        {
            // Stops feed updates for a disposed screen.
            HistoricalLiquidityTopicService.Instance.UnRegisterSubscriber(this);
        }

        #endregion
        private void SetControlsDirection()
        {
            // Right-to-left layout is switched on only for Arabic; otherwise the default is kept.
            if (GlobalFlags.IsArabic)
                this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            this.Text = TcTextTranslation.ArabizingFormText("Instant Liquidity", 0);
            _lblLoading.Text = Services.TextTranslation.TcTextTranslation.ArabizingFormText("Loading Data ...", 7);
        }

        /// <summary>
        /// Applies the theme colours, hides the loading label until a load starts, and shows or
        /// hides the company summary bar according to the settings.
        /// </summary>
        protected void SetControlsProperties()
        {
            _SplitContainer.BackColor = Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor;
            _Panel1.BackColor = Main.CurrentTheme.CompanyTradeSummary_BarChart_BackColor;

            _lblLoading.BackColor = Main.CurrentTheme.Others_LoadingData_BackColor;
            _lblLoading.LabelForeColor = Main.CurrentTheme.Others_LoadingData_TextColor;
            _lblLoading.Visible = false;
            _companySummaryBarControl.Visible = _Properties.ShowCompanySummaryBar;
        }

        private void UpdateLayout()
        {

        }

        /// <summary>
        /// Builds the toolbar in order: interval menu, period menu, chart series menu, symbol box
        /// and help button, with separators between them and mirrored for Arabic. The
        /// SelectedValueChanged handlers read the chosen enum value back from the clicked sub
        /// item's Tag.
        /// </summary>
        private void InitFlatToolbar()
        {
            if (GlobalFlags.IsArabic)
                _AutoHideToolbar.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            #region "Interval"
            _IntervalItem = new FlatAutoHideToolbarItem();
            // The captions start empty; LoadReport writes the current interval, period and series
            // names into them.
            _IntervalItem.ItemText = "";
            _IntervalItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _IntervalItem.ItemFont = Main.CurrentTheme.NormalFont;
            _IntervalItem.ItemImage = Main.CurrentTheme.Chart_Toolbar_Chart_Interval;
            if (GlobalFlags.IsArabic)
                _IntervalItem.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            _AutoHideToolbar.Controls.Add(_IntervalItem);
            _IntervalItem.AddSubItem(TcTextTranslation.ArabizingFormText("Tick", 34), HistoricalLiquidity_Interval.Tick, AHT_HistoricalLiquidityInterval_SelectedValueChanged);
            _IntervalItem.AddSubItem(TcTextTranslation.ArabizingFormText("Minutes", 33), HistoricalLiquidity_Interval.Minutes, AHT_HistoricalLiquidityInterval_SelectedValueChanged);
            _IntervalItem.AddSubItem(TcTextTranslation.ArabizingFormText("Hours", 32), HistoricalLiquidity_Interval.Hours, AHT_HistoricalLiquidityInterval_SelectedValueChanged);
            _IntervalItem.AddSubItem(TcTextTranslation.ArabizingFormText("Days", 31), HistoricalLiquidity_Interval.Days, AHT_HistoricalLiquidityInterval_SelectedValueChanged);
            _IntervalItem.AddSubItem(TcTextTranslation.ArabizingFormText("Weeks", 30), HistoricalLiquidity_Interval.Weeks, AHT_HistoricalLiquidityInterval_SelectedValueChanged);
            _IntervalItem.AddSubItem(TcTextTranslation.ArabizingFormText("Months", 44), HistoricalLiquidity_Interval.Months, AHT_HistoricalLiquidityInterval_SelectedValueChanged);
            _IntervalItem.AddSeparator();
            _IntervalItem.AddSubItem(TcTextTranslation.ArabizingFormText("Last Trade", 27), HistoricalLiquidity_Interval.LastTrade, AHT_HistoricalLiquidityInterval_SelectedValueChanged);
            _IntervalItem.AddSubItem(TcTextTranslation.ArabizingFormText("Last Update", 28), HistoricalLiquidity_Interval.LastUpdate, AHT_HistoricalLiquidityInterval_SelectedValueChanged);
            _IntervalItem.AddSubItem(TcTextTranslation.ArabizingFormText("Real Time", 29), HistoricalLiquidity_Interval.RealTime, AHT_HistoricalLiquidityInterval_SelectedValueChanged);
            _IntervalItem.AddSeparator();
            #endregion


            var Seprator = new FlatAutoHideToolbarSeprator();
            _AutoHideToolbar.Controls.Add(Seprator);
            #region "Period"
            _PeriodItem = new FlatAutoHideToolbarItem();
            _PeriodItem.ItemText = "";
            _PeriodItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _PeriodItem.ItemFont = Main.CurrentTheme.NormalFont;
            _PeriodItem.ItemImage = Main.CurrentTheme.Chart_Toolbar_Chart_Interval;
            if (GlobalFlags.IsArabic)
                _PeriodItem.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            _AutoHideToolbar.Controls.Add(_PeriodItem);

            // Period items are kept in fields because ReFillPeriodSubItems shows and hides them
            // for each interval. The one-, two- and three-month items, the last separator and the
            // custom item are never hidden there.
            _Mnu_Period_Today = _PeriodItem.AddSubItem(TcTextTranslation.ArabizingFormText("", 37), HistoricalLiquidity_Period.Today, AHT_HistoricalLiquidityPeriod_SelectedValueChanged);
            _Mnu_Period_Yesterday = _PeriodItem.AddSubItem(TcTextTranslation.ArabizingFormText("", 38), HistoricalLiquidity_Period.Yesterday, AHT_HistoricalLiquidityPeriod_SelectedValueChanged);
            _Mnu_Period_2Days = _PeriodItem.AddSubItem(TcTextTranslation.ArabizingFormText("", 39), HistoricalLiquidity_Period.Days2, AHT_HistoricalLiquidityPeriod_SelectedValueChanged);
            _Mnu_Period_Separator1 = _PeriodItem.AddSeparator();

            _Mnu_Periods_Days5 = _PeriodItem.AddSubItem(TcTextTranslation.ArabizingFormText("", 1), HistoricalLiquidity_Period.Days5, AHT_HistoricalLiquidityPeriod_SelectedValueChanged);
            _Mnu_Period_Days14 = _PeriodItem.AddSubItem(TcTextTranslation.ArabizingFormText("", 40), HistoricalLiquidity_Period.Days14, AHT_HistoricalLiquidityPeriod_SelectedValueChanged);
            _Mnu_Period_Separator2 = _PeriodItem.AddSeparator();

            _Mnu_Period_Month1 = _PeriodItem.AddSubItem(TcTextTranslation.ArabizingFormText("", 2), HistoricalLiquidity_Period.Months1, AHT_HistoricalLiquidityPeriod_SelectedValueChanged);
            _Mnu_Period_Months2 = _PeriodItem.AddSubItem(TcTextTranslation.ArabizingFormText("", 41), HistoricalLiquidity_Period.Months2, AHT_HistoricalLiquidityPeriod_SelectedValueChanged);
            _Mnu_Period_Months3 = _PeriodItem.AddSubItem(TcTextTranslation.ArabizingFormText("", 3), HistoricalLiquidity_Period.Months3, AHT_HistoricalLiquidityPeriod_SelectedValueChanged);
            _Mnu_Period_Months6 = _PeriodItem.AddSubItem(TcTextTranslation.ArabizingFormText("", 4), HistoricalLiquidity_Period.Months6, AHT_HistoricalLiquidityPeriod_SelectedValueChanged);
            _Mnu_Period_Separator3 = _PeriodItem.AddSeparator();
            _Mnu_Period_YearToDate = _PeriodItem.AddSubItem(TcTextTranslation.ArabizingFormText("", 42), HistoricalLiquidity_Period.YearToDate, AHT_HistoricalLiquidityPeriod_SelectedValueChanged);
            _Mnu_Period_Years1 = _PeriodItem.AddSubItem(TcTextTranslation.ArabizingFormText("", 5), HistoricalLiquidity_Period.Years1, AHT_HistoricalLiquidityPeriod_SelectedValueChanged);
            _Mnu_Period_Years2 = _PeriodItem.AddSubItem(TcTextTranslation.ArabizingFormText("", 6), HistoricalLiquidity_Period.Years2, AHT_HistoricalLiquidityPeriod_SelectedValueChanged);
            _Mnu_Period_Years3 = _PeriodItem.AddSubItem(TcTextTranslation.ArabizingFormText("", 43), HistoricalLiquidity_Period.Years3, AHT_HistoricalLiquidityPeriod_SelectedValueChanged);
            _Mnu_Period_Separator4 = _PeriodItem.AddSeparator();
            _Mnu_Period_CusomPeriod = _PeriodItem.AddSubItem(TcTextTranslation.ArabizingFormText("Custom Period", 8), HistoricalLiquidity_Period.CustomDays, AHT_HistoricalLiquidityPeriod_SelectedValueChanged);
            #endregion

            var Seprator1 = new FlatAutoHideToolbarSeprator();
            _AutoHideToolbar.Controls.Add(Seprator1);
            #region "Chart Main Series Source"
            _ChartMainSeriesSourceItem = new FlatAutoHideToolbarItem();
            _ChartMainSeriesSourceItem.ItemText = "";
            _ChartMainSeriesSourceItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _ChartMainSeriesSourceItem.ItemFont = Main.CurrentTheme.NormalFont;
            _ChartMainSeriesSourceItem.ItemImage = Main.CurrentTheme.HistoricalLiquidity_ChartSeriesImage;
            if (GlobalFlags.IsArabic)
                _ChartMainSeriesSourceItem.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            _AutoHideToolbar.Controls.Add(_ChartMainSeriesSourceItem);

            _ChartMainSeriesSourceItem.AddSubItem(TcTextTranslation.ArabizingFormText("Total Volume", 9), HistoricalLiquidity_ChartSeriesSource.TotalVolume, AHT_ChartMainSeriesSource_SelectedValueChanged);
            _ChartMainSeriesSourceItem.AddSubItem(TcTextTranslation.ArabizingFormText("Inflow Volume", 10), HistoricalLiquidity_ChartSeriesSource.InflowVolume, AHT_ChartMainSeriesSource_SelectedValueChanged);
            _ChartMainSeriesSourceItem.AddSubItem(TcTextTranslation.ArabizingFormText("Outflow Volume", 11), HistoricalLiquidity_ChartSeriesSource.OutflowVolume, AHT_ChartMainSeriesSource_SelectedValueChanged);
            _ChartMainSeriesSourceItem.AddSubItem(TcTextTranslation.ArabizingFormText("Total Value", 12), HistoricalLiquidity_ChartSeriesSource.TotalValue, AHT_ChartMainSeriesSource_SelectedValueChanged);
            _ChartMainSeriesSourceItem.AddSubItem(TcTextTranslation.ArabizingFormText("Inflow Value", 13), HistoricalLiquidity_ChartSeriesSource.InflowValue, AHT_ChartMainSeriesSource_SelectedValueChanged);
            _ChartMainSeriesSourceItem.AddSubItem(TcTextTranslation.ArabizingFormText("Outflow Value", 14), HistoricalLiquidity_ChartSeriesSource.OutflowValue, AHT_ChartMainSeriesSource_SelectedValueChanged);
            _ChartMainSeriesSourceItem.AddSubItem(TcTextTranslation.ArabizingFormText("Net Volume", 15), HistoricalLiquidity_ChartSeriesSource.NetVolume, AHT_ChartMainSeriesSource_SelectedValueChanged);
            _ChartMainSeriesSourceItem.AddSubItem(TcTextTranslation.ArabizingFormText("Net Value", 16), HistoricalLiquidity_ChartSeriesSource.NetValue, AHT_ChartMainSeriesSource_SelectedValueChanged);
            _ChartMainSeriesSourceItem.AddSubItem(TcTextTranslation.ArabizingFormText("Inflow Percent", 17), HistoricalLiquidity_ChartSeriesSource.InflowPercent, AHT_ChartMainSeriesSource_SelectedValueChanged);
            #endregion

            _AutoHideToolbar.Controls.Add(_AutoCompleteSeparator);
            #region "symbol control"

            _AutoCompleteTextBox = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.Indices);
            _AutoCompleteTextBox.IsStreched = false;
            if (GlobalFlags.IsArabic)
                _AutoCompleteTextBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            _AutoCompleteTextBox.Width = 290;
            _AutoCompleteTextBox.DefaultText = TcTextTranslation.ArabizingFormText("Add Symbol", 46);
            // Choosing a suggestion sets CompanySymbol, which reloads the whole screen.
            _AutoCompleteTextBox.ItemSelected += AHT_AutoCompleteTextBox_ItemSelected;
            _AutoHideToolbar.Controls.Add(_AutoCompleteTextBox);
            #endregion
            #region "Help Button"
            _HelpButtonItem = new FlatAutoHideToolbarItem();
            _HelpButtonItem.ItemFont = Main.CurrentTheme.NormalFont;
            _HelpButtonItem.ContentPadding = new Padding(1, 0, 1, 0);
            _HelpButtonItem.NonResizableFont = true;
            _HelpButtonItem.ItemImage = Main.CurrentTheme.Help_Media_Icon;
            // Not selectable, so it acts as a plain button; hovering swaps in the highlighted
            // icon.
            _HelpButtonItem.Selectable = false;
            _HelpButtonItem.Click += AHT_HelpButton_OnClick;
            _HelpButtonItem.MouseEnter += AHT_HelpButton_OnMouseEnter;
            _HelpButtonItem.MouseLeave += AHT_HelpButton_OnMouseLeave;
            if (GlobalFlags.IsArabic)
                _HelpButtonItem.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            _AutoHideToolbar.Controls.Add(_HelpButtonItem);
            #endregion


        }

        private void AHT_AutoCompleteTextBox_ItemSelected(Common.Market.CompanyRowInfo company)
        {
            CompanySymbol = company.Symbol;
        }

        /// <summary>
        /// Turns the chosen period into a from-date counted back from the server's current date,
        /// with the time part dropped, and then stores the period, which reloads. For example,
        /// Days14 sets the from-date fourteen days before the server date, and YearToDate uses the
        /// first day of the server date's year. For CustomDays a dialog supplies the date; it is
        /// given the interval and pre-filled with the current from-date.
        /// </summary>
        private void AHT_HistoricalLiquidityPeriod_SelectedValueChanged(object sender, EventArgs e)
        {
            var period = (HistoricalLiquidity_Period)((FlatToolbarSubItem)sender).Tag;
            ServerLogger.Instance.LogAction(ServerLogMessageType.ChangePeriod_Liquidity, period.ToString(), "");
            DateTime today = AuthorizationSessionService.Instance.CurrentServerDate.Date;

            switch (period)
            {
                case HistoricalLiquidity_Period.Today:

                    _Properties.HistoricalLiquidity_FromDate = today;
                    break;
                case HistoricalLiquidity_Period.Yesterday:

                    _Properties.HistoricalLiquidity_FromDate = today.AddDays(-1);
                    break;
                case HistoricalLiquidity_Period.Days2:

                    _Properties.HistoricalLiquidity_FromDate = today.AddDays(-2);
                    break;
                case HistoricalLiquidity_Period.Days5:

                    // Days5 goes back seven calendar days; ReFillPeriodSubItems uses the same
                    // seven-day offset when it forces Days5.
                    _Properties.HistoricalLiquidity_FromDate = today.AddDays(-7);
                    break;
                case HistoricalLiquidity_Period.Days14:

                    _Properties.HistoricalLiquidity_FromDate = today.AddDays(-14);
                    break;
                case HistoricalLiquidity_Period.Months1:

                    // AddMonths keeps the day of the month where it can and moves to the last day
                    // of a shorter month.
                    _Properties.HistoricalLiquidity_FromDate = today.AddMonths(-1);
                    break;
                case HistoricalLiquidity_Period.Months2:

                    _Properties.HistoricalLiquidity_FromDate = today.AddMonths(-2);
                    break;
                case HistoricalLiquidity_Period.Months3:

                    _Properties.HistoricalLiquidity_FromDate = today.AddMonths(-3);
                    break;
                case HistoricalLiquidity_Period.Months6:

                    _Properties.HistoricalLiquidity_FromDate = today.AddMonths(-6);
                    break;
                case HistoricalLiquidity_Period.YearToDate:

                    DateTime lastYear = new DateTime(today.Year, 1, 1);
                    _Properties.HistoricalLiquidity_FromDate = lastYear;
                    break;
                case HistoricalLiquidity_Period.Years1:

                    _Properties.HistoricalLiquidity_FromDate = today.AddYears(-1);
                    break;
                case HistoricalLiquidity_Period.Years2:

                    _Properties.HistoricalLiquidity_FromDate = today.AddYears(-2);
                    break;
                case HistoricalLiquidity_Period.Years3:

                    _Properties.HistoricalLiquidity_FromDate = today.AddYears(-3);
                    break;
                case HistoricalLiquidity_Period.CustomDays:

                    var customPeriodDialog = new HistoricalLiquidityCustomPeriodDialog(_Properties.HistoricalLiquidityInterval);
                    customPeriodDialog.FromDate = _Properties.HistoricalLiquidity_FromDate;
                    // Cancelling returns before anything is stored or reloaded, so the previous
                    // period and from-date stay in force.
                    if (customPeriodDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                        return;

                    _Properties.HistoricalLiquidity_FromDate = customPeriodDialog.FromDate;
                    break;

            }
            // Setting the property rather than the field triggers LoadReport, and
            // ReFillPeriodSubItems there can still replace a period that the current interval does
            // not offer.
            HistoricalLiquidityPeriod = period;
        }

        private void AHT_HistoricalLiquidityInterval_SelectedValueChanged(object sender, EventArgs e)
        {
            // The Tag holds the interval enum; the choice is logged and then applied through the
            // property, which reloads.
            var interval = (HistoricalLiquidity_Interval)((FlatToolbarSubItem)sender).Tag;
            ServerLogger.Instance.LogAction(ServerLogMessageType.ChangeInterval_Liquidity, interval.ToString(), "");
            HistoricalLiquidityInterval = interval;
        }

        private void AHT_HelpButton_OnMouseEnter(object sender, System.EventArgs eventArgs)
        {
            _HelpButtonItem.ItemImage = Main.CurrentTheme.Help_Highlighted_Media_Icon;
        }

        private void AHT_HelpButton_OnMouseLeave(object sender, System.EventArgs eventArgs)
        {
            _HelpButtonItem.ItemImage = Main.CurrentTheme.Help_Media_Icon;
        }


        private void AHT_HelpButton_OnClick(object sender, System.EventArgs eventArgs)
        {
            // Plays the tutorial video for this screen type.
            MediaLibrary.GetInstance.StartTutorialVideo(VideoTutorialID.Media_Type_Instant_Liquidity, true);
        }


        private void AHT_ChartMainSeriesSource_SelectedValueChanged(object sender, EventArgs e)
        {
            // The Tag holds the series enum; the choice is logged and then applied through the
            // property, which rebuilds the chart and reloads.
            var chartMainSeries = (HistoricalLiquidity_ChartSeriesSource)((FlatToolbarSubItem)sender).Tag;
            ServerLogger.Instance.LogAction(ServerLogMessageType.SelectHistoricalLiquidityChartMainSeries, chartMainSeries.ToString(), "");
            HistoricalLiquidityChartSeriesSource = chartMainSeries;
        }

        /// <summary>
        /// Applies a settings object and rebuilds the report: column colour settings, an optional
        /// grid rebuild, the period menu fitted to the interval, toolbar captions, a fresh
        /// one-series chart, then ResetScreen to reload the data. From the argument only the column
        /// settings, summary visibility flags and summary properties are copied; interval, period
        /// and series are always read from _Properties.
        /// </summary>
        private void LoadReport(clsHistoricalLiquidityProperties properties, bool needInitGrid)
        {
            this._Properties.ColumnsSettings = properties.ColumnsSettings;
            if (needInitGrid)
                InitGrid();
            // Must run before the captions are set, since it may change the stored period.
            ReFillPeriodSubItems();

            var chartSeriesTitle = GetSeriesName();
            _ChartMainSeriesSourceItem.ItemText = chartSeriesTitle;
            _IntervalItem.ItemText = GetIntervalCaption();
            _PeriodItem.ItemText = GetPeriodCaption();

            // Re-initialising the chart drops the previous series. The new series is keyed by the
            // Liquidity column key, which the point code uses to find it. Its built-in legend is
            // disabled because PnlLegend_Paint draws the legend in the panel above.
            _BarChart.InitChart(X_AxisValueType.Time, LegendStyle.Row, Docking.Top);
            _BarChart.AddSeries(AvailableColumnsKeys.Liquidity, chartSeriesTitle, System.Drawing.Color.Transparent, X_AxisValueType.Time);
            _BarChart.Legends[0].Enabled = false;
            // Reloads the current symbol's data under the new settings.
            ResetScreen();

            // Update Window Title
            UpdateWindowTitle();
            _companySummaryBarControl.Visible = properties.ShowCompanySummaryBar;
            _Properties.ShowColumnsSummary = properties.ShowColumnsSummary;
            _Properties.ShowCompanySummaryBar = properties.ShowCompanySummaryBar;
            _Properties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
            _CustomGridContainer.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;
            
        }

        /// <summary>
        /// Clears grid and chart, checks the symbol and queues the history load. Each early exit
        /// shows the warning: an unknown symbol, an index or ETF market, or an unauthorized market.
        /// The symbol and subscription are updated before the market checks, so a symbol on a
        /// blocked market still becomes current and subscribed with no load queued. The finally
        /// block refreshes the window title on every path.
        /// </summary>
        private void UpdateChartData(string newSymbol)
        {
            try
            {
                _WarningMessage.Visible = false;
                CustomIGrid1.Rows.Clear();
                _BarChart.ClearData();

                var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(newSymbol);
                if (companyInfo == null)
                {
                    _WarningMessage.Visible = true;
                    _WarningMessage.Message = Services.TextTranslation.TcTextTranslation.ArabizingFormText("No data Found.", 22);
                    return;
                }

                _companySummaryBarControl.CompanySymbol = newSymbol;
                m_CompanySymbol = companyInfo.Symbol;

                // Feed records are buffered from here until FillHistoricalLiquidityData finishes,
                // so none reach the grid that was just cleared.
                feedActivated = false;
                // Tells the topic service the subscription changed. LiquidityDetails is this
                // screen's description of what it wants: one symbol at the current interval.
                HistoricalLiquidityTopicService.Instance.SubscribedTopicsUpdated(this);

                if (companyInfo.Market.Abrv == MarketConstants.TWSE_Index_Market_Abrv || companyInfo.Market.Abrv == MarketConstants.TWSE_EFT_Market_Abrv)
                {
                    _WarningMessage.Visible = true;
                    _WarningMessage.Message = Services.TextTranslation.TcTextTranslation.ArabizingFormText("No data Found.", 22);
                    return;
                }
                if(!AuthorizationService.Instance.IsAuthorized(FeatureType.Liquidity, companyInfo.Market.Abrv))
                {
                    _WarningMessage.Visible = true;
                    _WarningMessage.Message = Services.TextTranslation.TcTextTranslation.ArabizingFormText("You are not allowed to view this market", 23);
                    return;
                }

                // One worker key per window keeps the load requests of different screens apart.
                string workerKey = WindowGUID + "_HistoricalLiquidityScreen_LoadingData";
                m_LoadingDataRequest = new clsRequestInfo(workerKey);
                // The worker runs LoadHistoricalData with this screen as its only parameter.
                m_LoadingDataRequest.MethodName = LoadHistoricalData;
                m_LoadingDataRequest.Parameters = new object[] { this };
                AsyncWorker.GetInstance.AddRequest(workerKey, m_LoadingDataRequest);

                // Shown until the finally block of FillHistoricalLiquidityData hides it.
                _lblLoading.Visible = true;

                //to refresh in case shortname key changed
                _CustomGridContainer.ColumnsSummary.Properties = this._Properties.ColumnsSummaryProperties;
            }
            finally
            {
                // Update Window Title
                UpdateWindowTitle();
            }
        }

        /// <summary>
        /// Shows only the period items that suit the current interval. When the stored period is
        /// outside that set, it replaces the period and its from-date. Every item the method
        /// controls is hidden first, and each case then shows its own set.
        /// </summary>
        private void ReFillPeriodSubItems()
        {
            var today = AuthorizationSessionService.Instance.CurrentServerDate.Date;
            var selectedPeriod = _Properties.HistoricalLiquidityPeriod;

            // re-fill period arrangement
            _Mnu_Period_Today.Visible = false;
            _Mnu_Period_Yesterday.Visible = false;
            _Mnu_Period_2Days.Visible = false;
            _Mnu_Periods_Days5.Visible = false;
            _Mnu_Period_Days14.Visible = false;
            _Mnu_Period_Months6.Visible = false;
            _Mnu_Period_YearToDate.Visible = false;
            _Mnu_Period_Years1.Visible = false;
            _Mnu_Period_Years2.Visible = false;
            _Mnu_Period_Years3.Visible = false;
            _Mnu_Period_Separator1.Visible = false;
            _Mnu_Period_Separator2.Visible = false;
            _Mnu_Period_Separator3.Visible = false;

            // Read through the property, which returns the interval from _Properties.
            var interval = HistoricalLiquidityInterval;

            switch (interval)
            {
                // Hours and longer intervals, and LastTrade, offer every period.
                case HistoricalLiquidity_Interval.LastTrade:
                case HistoricalLiquidity_Interval.Months:
                case HistoricalLiquidity_Interval.Weeks:
                case HistoricalLiquidity_Interval.Days:
                case HistoricalLiquidity_Interval.Hours:

                    _Mnu_Period_Today.Visible = true;
                    _Mnu_Period_Yesterday.Visible = true;
                    _Mnu_Period_2Days.Visible = true;
                    _Mnu_Period_Separator1.Visible = true;

                    _Mnu_Periods_Days5.Visible = true;
                    _Mnu_Period_Days14.Visible = true;
                    _Mnu_Period_Separator2.Visible = true;

                    _Mnu_Period_Months6.Visible = true;
                    _Mnu_Period_Separator3.Visible = true;

                    _Mnu_Period_YearToDate.Visible = true;
                    _Mnu_Period_Years1.Visible = true;
                    _Mnu_Period_Years2.Visible = true;
                    _Mnu_Period_Years3.Visible = true;
                    break;
                // LastUpdate drops Today, Yesterday and 2 days. Any period whose enum value is
                // below Days5 is raised to Days5, with the same seven-day from-date the Days5 item
                // sets.
                case HistoricalLiquidity_Interval.LastUpdate:

                    _Mnu_Periods_Days5.Visible = true;
                    _Mnu_Period_Days14.Visible = true;
                    _Mnu_Period_Separator2.Visible = true;

                    _Mnu_Period_Months6.Visible = true;
                    _Mnu_Period_Separator3.Visible = true;

                    _Mnu_Period_YearToDate.Visible = true;
                    _Mnu_Period_Years1.Visible = true;
                    _Mnu_Period_Years2.Visible = true;
                    _Mnu_Period_Years3.Visible = true;
                    // set the period to days5 of it is less
                    if (selectedPeriod < HistoricalLiquidity_Period.Days5)
                    {
                        selectedPeriod = HistoricalLiquidity_Period.Days5;
                        _Properties.HistoricalLiquidity_FromDate = today.AddDays(-7);
                    }
                    break;
                // RealTime offers only periods from one month up, plus Custom. Any period whose
                // value is below Months1 becomes Months1, one calendar month back.
                case HistoricalLiquidity_Interval.RealTime:

                    _Mnu_Period_Months6.Visible = true;
                    _Mnu_Period_Separator3.Visible = true;

                    _Mnu_Period_YearToDate.Visible = true;
                    _Mnu_Period_Years1.Visible = true;
                    _Mnu_Period_Years2.Visible = true;
                    _Mnu_Period_Years3.Visible = true;
                    // set the period to month1 of it is less
                    if (selectedPeriod < HistoricalLiquidity_Period.Months1)
                    {
                        selectedPeriod = HistoricalLiquidity_Period.Months1;
                        _Properties.HistoricalLiquidity_FromDate = today.AddMonths(-1);
                    }
                    break;
                case HistoricalLiquidity_Interval.Minutes:
                // Tick and Minutes offer only periods up to three months, plus Custom.
                case HistoricalLiquidity_Interval.Tick:

                    _Mnu_Period_Today.Visible = true;
                    _Mnu_Period_Yesterday.Visible = true;
                    _Mnu_Period_2Days.Visible = true;
                    _Mnu_Period_Separator1.Visible = true;

                    _Mnu_Periods_Days5.Visible = true;
                    _Mnu_Period_Days14.Visible = true;
                    _Mnu_Period_Separator2.Visible = true;

                    // A custom range is capped near three months. The span in days is divided by
                    // 30.4375 days per average month and truncated. For example, a from-date 100
                    // days back gives 3.28, truncated to 3, so the period becomes Months3; 80 days
                    // back gives 2.63, truncated to 2, and the custom date stays.
                    if (selectedPeriod == HistoricalLiquidity_Period.CustomDays)
                    {
                        var currentDate = _Properties.HistoricalLiquidity_FromDate;
                        var experation = today.Subtract(currentDate);
                        var lDays = (int)(experation.Days / 30.4375);
                        if (lDays >= 3)
                        {
                            selectedPeriod = HistoricalLiquidity_Period.Months3;
                            _Properties.HistoricalLiquidity_FromDate = today.AddMonths(-3);
                        }
                    }
                    else if (selectedPeriod > HistoricalLiquidity_Period.Months3)
                    {
                        selectedPeriod = HistoricalLiquidity_Period.Today;
                        _Properties.HistoricalLiquidity_FromDate = today.AddDays(-1);
                    }
                    break;
            }
            // Stored in every case; the caption code that runs next reads this value.
            _Properties.HistoricalLiquidityPeriod = selectedPeriod;
        }



        /// <summary>
        /// Translated caption for the stored period; an unmatched value gives an empty caption.
        /// </summary>
        private string GetPeriodCaption()
        {
            var period = _Properties.HistoricalLiquidityPeriod;
            switch (period)
            {
                case HistoricalLiquidity_Period.Today:

                    return TcTextTranslation.ArabizingFormText("Today", 37);
                case HistoricalLiquidity_Period.Yesterday:

                    return TcTextTranslation.ArabizingFormText("Yesterday", 38);
                case HistoricalLiquidity_Period.Days2:

                    return TcTextTranslation.ArabizingFormText("2 days", 39);
                case HistoricalLiquidity_Period.Days5:

                    return TcTextTranslation.ArabizingFormText("5 days", 1);
                case HistoricalLiquidity_Period.Days14:

                    return TcTextTranslation.ArabizingFormText("14 days", 40);
                case HistoricalLiquidity_Period.Months1:

                    return TcTextTranslation.ArabizingFormText("1 month", 2);
                case HistoricalLiquidity_Period.Months2:

                    return TcTextTranslation.ArabizingFormText("2 months", 41);
                case HistoricalLiquidity_Period.Months3:

                    return TcTextTranslation.ArabizingFormText("3 months", 3);
                case HistoricalLiquidity_Period.Months6:

                    return TcTextTranslation.ArabizingFormText("6 months", 4);
                case HistoricalLiquidity_Period.YearToDate:

                    return TcTextTranslation.ArabizingFormText("Year to date", 42);
                case HistoricalLiquidity_Period.Years1:

                    return TcTextTranslation.ArabizingFormText("1 year", 5);
                case HistoricalLiquidity_Period.Years2:

                    return TcTextTranslation.ArabizingFormText("2 years", 6);
                case HistoricalLiquidity_Period.Years3:

                    return TcTextTranslation.ArabizingFormText("3 years", 43);
                case HistoricalLiquidity_Period.CustomDays:

                    return TcTextTranslation.ArabizingFormText("Custom Period", 19);
                default:
                    return "";

            }
        }

        /// <summary>
        /// Translated caption for the stored interval; an unmatched value gives an empty caption.
        /// </summary>
        private string GetIntervalCaption()
        {
            var interval = _Properties.HistoricalLiquidityInterval;

            switch (interval)
            {
                case HistoricalLiquidity_Interval.LastTrade:

                    return TcTextTranslation.ArabizingFormText("Last trade", 27);
                case HistoricalLiquidity_Interval.LastUpdate:

                    return TcTextTranslation.ArabizingFormText("Last Update", 28);
                case HistoricalLiquidity_Interval.RealTime:

                    return TcTextTranslation.ArabizingFormText("Real Time", 29);
                case HistoricalLiquidity_Interval.Tick:

                    return TcTextTranslation.ArabizingFormText("Tick", 34);
                case HistoricalLiquidity_Interval.Minutes:

                    return TcTextTranslation.ArabizingFormText("Minutes", 33);
                case HistoricalLiquidity_Interval.Hours:

                    return TcTextTranslation.ArabizingFormText("Hours", 32);
                case HistoricalLiquidity_Interval.Days:

                    return TcTextTranslation.ArabizingFormText("Days", 31);
                case HistoricalLiquidity_Interval.Weeks:

                    return TcTextTranslation.ArabizingFormText("Weeks", 30);
                case HistoricalLiquidity_Interval.Months:

                    return TcTextTranslation.ArabizingFormText("Months", 44);
                default:
                    return "";
            }
        }

        /// <summary>
        /// Translated series title, or empty for an unmatched source. It becomes both the toolbar
        /// caption and the chart series legend text, which the tooltips and the legend panel show.
        /// </summary>
        private string GetSeriesName()
        {
            string title = "";
            var chartSeriesSource = _Properties.HistoricalLiquidityChartSeriesSource;

            switch (chartSeriesSource)
            {
                case HistoricalLiquidity_ChartSeriesSource.TotalVolume:
                    title = TcTextTranslation.ArabizingFormText("Total Volume", 9);
                    break;
                case HistoricalLiquidity_ChartSeriesSource.InflowVolume:
                    title = TcTextTranslation.ArabizingFormText("Inflow Volume", 10);
                    break;
                case HistoricalLiquidity_ChartSeriesSource.OutflowVolume:
                    title = TcTextTranslation.ArabizingFormText("Outflow Volume", 11);
                    break;
                case HistoricalLiquidity_ChartSeriesSource.TotalValue:
                    title = TcTextTranslation.ArabizingFormText("Total Value", 12);
                    break;
                case HistoricalLiquidity_ChartSeriesSource.InflowValue:
                    title = TcTextTranslation.ArabizingFormText("Inflow Value", 13);
                    break;
                case HistoricalLiquidity_ChartSeriesSource.OutflowValue:
                    title = TcTextTranslation.ArabizingFormText("Outflow Value", 14);
                    break;
                case HistoricalLiquidity_ChartSeriesSource.NetVolume:
                    title = TcTextTranslation.ArabizingFormText("Net Volume", 15);
                    break;
                case HistoricalLiquidity_ChartSeriesSource.NetValue:
                    title = TcTextTranslation.ArabizingFormText("Net Value", 16);
                    break;
                case HistoricalLiquidity_ChartSeriesSource.InflowPercent:
                    title = TcTextTranslation.ArabizingFormText("Inflow %", 17);
                    break;
            }
            return title;
        }

        /// <summary>
        /// Stretches the columns to the screen width only while ColumnsAutoFill is on. The width,
        /// minus any visible vertical scrollbar, is split into 10.7 units: the Time column gets 1.7
        /// units, every other column one unit, and the last column is then set to one unit plus the
        /// remainder lost to truncation. For example, a width of 930 with no scrollbar gives 930 /
        /// 10.7 = 86.9, truncated to 86; 86 × 10.7 = 920.2, so the last column gets 86 + 930 −
        /// 920.2 = 95.8, truncated to 95.
        /// </summary>
        private void DoResize()
        {
            // The resize handler is attached in InitDesigner, before the constructor reads
            // _Properties, so a resize during construction finds it null.
            if (_Properties == null || !_Properties.ColumnsAutoFill)
                return;

            int fullWidth = this.Width;
            if (this.CustomIGrid1.VScrollBar.Visible)
                fullWidth = fullWidth - this.CustomIGrid1.VScrollBar.Width;

            int resultValue = (int)(fullWidth / 10.7);
            // calculate the remaining value due to devide
            double totalColumnResultWidth = resultValue * 10.7;
            int remainingValue = (int)(resultValue + fullWidth - totalColumnResultWidth);

            foreach (iGCol col in CustomIGrid1.Cols)
            {
                if (col.Key == AvailableColumnsKeys.Time)
                    col.Width = (int)(resultValue * 1.7);
                else
                    col.Width = resultValue;
            }

            // add the remaining width
            CustomIGrid1.Cols[CustomIGrid1.Cols.Count - 1].Width = remainingValue;
        }



        /// <summary>
        /// Runs as the async worker's request. It clears the previous result, the buffer and the
        /// chart points, then asks the history service for the current symbol's data at the stored
        /// interval from the stored from-date. The result is kept only when the response succeeded
        /// and carried data. The fill is posted to the UI thread with BeginInvoke, and skipped when
        /// the window has no handle or has been disposed.
        /// </summary>
        private void LoadHistoricalData(object[] parameters)
        {
            m_HistoricalLiquidityInfo = null;
            m_IncomingMessages.Clear();
            m_ChartPoints.Clear();
            // load here the data, because there are many method we call in screen and they are delayed, so we load data here to get it with single request from server
            // Then it it needs to update again, we will need to navigate to the data already loaded and do it without another request
            var selectedSymbolInfo = MarketsInfoService.Instance.GetCompanyInfo(m_CompanySymbol);

            if (selectedSymbolInfo != null)
            {
                var request = new HistoricalLiquidityRequestInfo(selectedSymbolInfo, _Properties.HistoricalLiquidityInterval, _Properties.HistoricalLiquidity_FromDate);
                var response = HistoricalLiquidityService.Instance.GetCompanyHistoricalLiquidityData(request);

                if (response.IsSuccess && response.Data != null)
                {
                    // fill the liquidity Info
                    m_HistoricalLiquidityInfo = new HistoricalLiquidityInfo(response.Data);
                }
            }
            if (IsHandleCreated && !IsDisposed)
                BeginInvoke(new MethodInvoker(FillHistoricalLiquidityData));
        }

        /// <summary>
        /// Puts the loaded history on screen on the UI thread and then switches the screen to live
        /// updates. Rows are sized once and filled in reverse: with loaded records a, b, c, row 0
        /// gets c and row 2 gets a, and the chart points are collected in that same order. Grid and
        /// summary updates are batched, and the finally block ends the batches and hides the
        /// loading label even if filling throws.
        /// </summary>
        private void FillHistoricalLiquidityData()
        {
            if (!this.IsHandleCreated || this.IsDisposed)
                return;

            // Returns early when there is no loaded history.
            if (m_HistoricalLiquidityInfo == null)
                return;
            // fill the previous loaded data in grid
            try
            {
                this.CustomIGrid1.BeginUpdate();
                _CustomGridContainer.ColumnsSummary.BeginUpdate();
                var historicalLiquidityRows = m_HistoricalLiquidityInfo.GetHistoricalLiquidityRows();
                this.CustomIGrid1.Rows.Count = historicalLiquidityRows.Count;

                for (var rowIndex = 0; rowIndex <= this.CustomIGrid1.Rows.Count - 1; rowIndex++)
                {
                    var record = historicalLiquidityRows[(this.CustomIGrid1.Rows.Count - 1 - rowIndex)];
                    var curRow = this.CustomIGrid1.Rows[rowIndex];
                    FillRecordData(record, curRow);

                    //add point to chart's point list
                    var chartPoint = CreateChartPoint(record);
                    m_ChartPoints.Add(chartPoint);
                }
                // From here PushLiquidityRealTimeUpdates writes straight into the grid and chart
                // instead of buffering.
                feedActivated = true;

                // add here the updates that arrived while loading the data. to ignore it if the we found the time key in our loaded records
                if (m_HistoricalLiquidityInfo != null)
                {
                    // check if we have equal data, so we will ignore the feed record message which be same time as our loaded data

                    var lastLiquidityRecord = m_HistoricalLiquidityInfo.LastRecord;
                    // Buffered records are checked only against the last loaded record's time. One
                    // with the same OADate is dropped; any other is added to the info, to the grid
                    // (rewriting a row with the same time key or inserting at the top) and to the
                    // chart points.
                    foreach (var newRecord in m_IncomingMessages)
                    {
                        // check if the time already added, then ignore it to prevent duplicates
                        if (!IsRecordExist(lastLiquidityRecord, newRecord))
                        {
                            // it is new record, add it at the end
                            m_HistoricalLiquidityInfo.AddHistoricalLiquidityRow(newRecord);
                            //fill the row in grid
                            AddRecord(newRecord);
                            //add point to chart's point list
                            var chartPoint = CreateChartPoint(newRecord);
                            m_ChartPoints.Add(chartPoint);
                        }
                    }

                    // clear the previous incoming messages (outside of grid)
                    m_IncomingMessages.Clear();
                }
                // add the live data points, then clear all data points
                _BarChart.AddPointsWithClearAllPreviousData(AvailableColumnsKeys.Liquidity, m_ChartPoints);
            }
            finally
            {
                this.CustomIGrid1.EndUpdate();
                _CustomGridContainer.ColumnsSummary.EndUpdate();
                _lblLoading.Visible = false;
            }
        }

        /// <summary>
        /// Two records count as the same when their OADate doubles are exactly equal.
        /// </summary>
        private bool IsRecordExist(HistoricalLiquidityRecordInfo lastHistoricalRecord, HistoricalLiquidityRecordInfo newRecord)
        {
            // if the we have the date at the end of our loaded data, then ignore
            double lastHistoricalUpdateKey = lastHistoricalRecord.OADate;
            return lastHistoricalUpdateKey.Equals(newRecord.OADate);
        }

        /// <summary>
        /// Writes one record into a grid row: the row key becomes the record's formatted time and
        /// each value column gets its formatted string. The inflow volume and inflow value already
        /// in the row are read before they are overwritten. They are then compared with the
        /// record's net volume and net value to choose the up or down highlight for the two net
        /// columns.
        /// </summary>
        private void FillRecordData(HistoricalLiquidityRecordInfo record, iGRow curRow)
        {
            var unCorrected_Inflow_Volume = ConversionUtils.ToDouble(curRow.Cells[AvailableColumnsKeys.Inflow_Volume].Value);
            var unCorrected_Inflow_Value = ConversionUtils.ToDouble(curRow.Cells[AvailableColumnsKeys.Inflow_Value].Value);

            // AddRecord finds this row again by this key when a later update carries the same
            // formatted time.
            curRow.Key = record.DateTime.FormattedValue;
            // fill the data in the row from the newRecord (Historical Record Info is new, then find the row which is related to it)
            this.CustomIGrid1.SetCellValueCore(curRow.Index, this.CustomIGrid1.Cols[AvailableColumnsKeys.Time].Index + 1, record.DateTime.FormattedValue);
            this.CustomIGrid1.SetCellValueCore(curRow.Index, this.CustomIGrid1.Cols[AvailableColumnsKeys.Total_Volume].Index + 1, record.TotalVolume.FormattedValue);

            this.CustomIGrid1.SetCellValueCore(curRow.Index, this.CustomIGrid1.Cols[AvailableColumnsKeys.Inflow_Volume].Index + 1, record.InflowVolume.FormattedValue);
            this.CustomIGrid1.SetCellValueCore(curRow.Index, this.CustomIGrid1.Cols[AvailableColumnsKeys.Outflow_Volume].Index + 1, record.OutflowVolume.FormattedValue);

            this.CustomIGrid1.SetCellValueCore(curRow.Index, this.CustomIGrid1.Cols[AvailableColumnsKeys.Total_Value].Index + 1, record.TotalValue.FormattedValue);
            this.CustomIGrid1.SetCellValueCore(curRow.Index, this.CustomIGrid1.Cols[AvailableColumnsKeys.Inflow_Value].Index + 1, record.InflowValue.FormattedValue);

            this.CustomIGrid1.SetCellValueCore(curRow.Index, this.CustomIGrid1.Cols[AvailableColumnsKeys.Outflow_Value].Index + 1, record.OutflowValue.FormattedValue);
            this.CustomIGrid1.SetCellValueCore(curRow.Index, this.CustomIGrid1.Cols[AvailableColumnsKeys.Liquidity_percent].Index + 1, record.InflowPercent.FormattedValue);

            this.CustomIGrid1.SetCellValueCore(curRow.Index, this.CustomIGrid1.Cols[AvailableColumnsKeys.Net_Volume].Index + 1, record.NetVolume.FormattedValue);
            this.CustomIGrid1.SetCellValueCore(curRow.Index, this.CustomIGrid1.Cols[AvailableColumnsKeys.Net_Value].Index + 1, record.NetValue.FormattedValue);

            var netVolumeValue = record.NetVolume.DoubleValue;
            var netValueValue = record.NetValue.DoubleValue;
            // The row key comes from the inflow cell's RowKey, which is the key just assigned to
            // the row.
            UpdateColumnHighlightColor(curRow.Cells[AvailableColumnsKeys.Inflow_Volume].RowKey, AvailableColumnsKeys.Net_Volume, (netVolumeValue > unCorrected_Inflow_Volume));

            UpdateColumnHighlightColor(curRow.Cells[AvailableColumnsKeys.Inflow_Value].RowKey, AvailableColumnsKeys.Net_Value, (netValueValue > unCorrected_Inflow_Value));
        }

        /// <summary>
        /// Rewrites the row whose key matches the record's formatted time, or inserts a new row at
        /// the top. A repeated feed update for the same period therefore updates its row instead of
        /// adding one.
        /// </summary>
        private void AddRecord(HistoricalLiquidityRecordInfo record)
        {
            // we search fist if we have the row with the same time of the new point
            string newRowKey = record.DateTime.FormattedValue;
            iGRow requiredRowToFill;
            if (this.CustomIGrid1.Rows.KeyExists(newRowKey))
                requiredRowToFill = this.CustomIGrid1.Rows[newRowKey];
            else
                // we make this insert to start inserting in the beginning of the "Marked" grid rows, so we still have the new added data could be at top
                requiredRowToFill = this.CustomIGrid1.Rows.Insert(0);
            // fill the grid row with new record
            FillRecordData(record, requiredRowToFill);
        }

        /// <summary>
        /// Gives a cell the up or down highlight colour pair from the grid colours and registers it
        /// with the highlight service under the grid's hash code; the service later calls
        /// OnFinishFadeCell. Columns that are not in the grid are skipped.
        /// </summary>
        private void UpdateColumnHighlightColor(string rowKey, string colKey, bool isUpTrade)
        {
            if (!this.CustomIGrid1.Cols.KeyExists(colKey))
                return;
            var backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_BackColor;
            var foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_FontColor;
            if (!isUpTrade)
            {
                backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_BackColor;
                foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_FontColor;
            }

            OnFadeCell(rowKey, colKey, backColor, foreColor);

            HighlightService.GetInstance.Highlight(ConversionUtils.ToString(this.CustomIGrid1.GetHashCode()), rowKey, colKey, OnFinishFadeCell);
        }

        /// <summary>
        /// The Fade mark makes IGrid1_CellDynamicFormatting leave the cell's colours alone, so the
        /// highlight stays visible until the mark is cleared.
        /// </summary>
        private void OnFadeCell(string rowKey, string colKey, Color backColor, Color foreColor)
        {
            var cell = this.CustomIGrid1.Cells[rowKey, colKey];
            cell.AuxValue = "Fade";
            cell.BackColor = backColor;
            cell.ForeColor = foreColor;
        }

        /// <summary>
        /// Clearing the mark hands the cell back to dynamic formatting, which paints it in the
        /// normal column colours. Rows or columns removed in the meantime are skipped.
        /// </summary>
        private void OnFinishFadeCell(List<HighlightInfo> highlights)
        {
            foreach (var highlightInfo in highlights)
            {
                if (this.CustomIGrid1.Rows.KeyExists(highlightInfo.RowKey) && this.CustomIGrid1.Cols.KeyExists(highlightInfo.ColKey))
                    this.CustomIGrid1.Cells[highlightInfo.RowKey, highlightInfo.ColKey].AuxValue = "";
            }
        }

        /// <summary>
        /// Edits a clone of the settings, so cancelling leaves the screen unchanged. On OK the
        /// result goes through LoadReport, which copies the column and summary settings and
        /// reloads. It is also written as the default for new screens when the dialog's apply
        /// choice says so. The columns-summary tab is given the clicked row and column so it can
        /// open on that cell.
        /// </summary>
        private void OpenHistoricalLiquidityPropertiesScreen(string currentTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
        {
            var dtp = new InstantLiquidityPropertiesDialog((clsHistoricalLiquidityProperties)clsPropertiesReadWrite.CloneProperties(this._Properties));
            dtp.TitleText = TcTextTranslation.ArabizingFormText("Historical Liquidity Properties", 26);

            if (currentTab != null)
                dtp.CurrentTab = currentTab;

            if (currentTab == "Columns Summary")
            {
                dtp.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
                dtp.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
            }
            if (dtp.ShowDialog(this) == DialogResult.OK)
            {
                clsHistoricalLiquidityProperties properties = (clsHistoricalLiquidityProperties)dtp.Properties;
                LoadReport(properties, false);
                if (dtp.ApplyProperties == ApplyPropertiesTo.DefaultProperties)
                {
                    clsProperties defaultProperties = properties;
                    clsPropertiesReadWrite.WriteDefaultProperties(ref defaultProperties);
                }
            }
        }

        /// <summary>
        /// Builds one chart point for a batch fill. X is the record's OADate and Y is the value
        /// picked by the series setting; a Y of zero or more gets the up colour, and anything below
        /// zero gets the down colour, e.g. −500. Tooltips showing the date and value are added only
        /// while the grid has 250 rows or fewer.
        /// </summary>
        private DataPoint CreateChartPoint(HistoricalLiquidityRecordInfo record)
        {
            double xValue = record.OADate;
            var yValue = GetChartDataPointYValue(record);
            var chartPoint = new DataPoint(xValue, yValue) { Color = ((yValue >= 0.0D) ? ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor : ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor) };
            if (IsToolTipNeededOnChart())
                chartPoint.ToolTip = String.Format("{0} : {1}" + "\r\n" + "{2} : {3}", m_TooltipDate, ConversionUtils.ToString(ConversionUtils.ParseOADate(xValue), "dd/MM/yyyy, hh:mm:ss"), _BarChart.Series[AvailableColumnsKeys.Liquidity].LegendText, yValue);

            return chartPoint;
        }

        /// <summary>
        /// Maps the series setting to the matching record value, or 0 for an unmatched setting. The
        /// average line also uses it, so that line follows the chosen series.
        /// </summary>
        private double GetChartDataPointYValue(HistoricalLiquidityRecordInfo record)
        {
            var chartSource = _Properties.HistoricalLiquidityChartSeriesSource;

            switch (chartSource)
            {
                case HistoricalLiquidity_ChartSeriesSource.TotalVolume:

                    return record.TotalVolume.DoubleValue;
                case HistoricalLiquidity_ChartSeriesSource.InflowVolume:

                    return record.InflowVolume.DoubleValue;
                case HistoricalLiquidity_ChartSeriesSource.OutflowVolume:

                    return record.OutflowVolume.DoubleValue;
                case HistoricalLiquidity_ChartSeriesSource.TotalValue:

                    return record.TotalValue.DoubleValue;
                case HistoricalLiquidity_ChartSeriesSource.InflowValue:

                    return record.InflowValue.DoubleValue;
                case HistoricalLiquidity_ChartSeriesSource.OutflowValue:

                    return record.OutflowValue.DoubleValue;
                case HistoricalLiquidity_ChartSeriesSource.NetVolume:

                    return record.NetVolume.DoubleValue;
                case HistoricalLiquidity_ChartSeriesSource.NetValue:

                    return record.NetValue.DoubleValue;
                case HistoricalLiquidity_ChartSeriesSource.InflowPercent:

                    return record.InflowPercent.DoubleValue;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The grid's row count is the measure here: at 251 rows or more, new points get no
        /// tooltip.
        /// </summary>
        private bool IsToolTipNeededOnChart()
        {
            return CustomIGrid1.Rows.Count <= 250;
        }

        /// <summary>
        /// Adds a live feed point directly to the chart series. The tooltip date caption is passed
        /// only under the same 250-row limit, and the point is coloured by sign when the chart
        /// returns it.
        /// </summary>
        private void AddChartDataPoint(HistoricalLiquidityRecordInfo record)
        {
            double xValue = record.OADate;
            var yValue = GetChartDataPointYValue(record);
            DataPoint chartPoint = null;
            if (IsToolTipNeededOnChart())
                chartPoint = _BarChart.AddPoint(AvailableColumnsKeys.Liquidity, xValue, yValue, true, m_TooltipDate);
            else
                chartPoint = _BarChart.AddPoint(AvailableColumnsKeys.Liquidity, xValue, yValue, true);
            if (chartPoint != null)
                chartPoint.Color = ((yValue >= 0.0D) ? ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor : ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor);
        }

        private void IGrid1_ColDividerDoubleClick(object sender, EvteRio.Windows.iGridLib.iGColDividerDoubleClickEventArgs e)
        {
            // A manual column resize turns auto-fill off, so DoResize stops overriding it; the
            // context-menu item turns it back on.
            _Properties.ColumnsAutoFill = false;
        }

        private void IGrid1_ColWidthChanging(object sender, EvteRio.Windows.iGridLib.iGColWidthEventArgs e)
        {
            _Properties.ColumnsAutoFill = false;
        }

        private void IGrid1_Resize(object sender, EventArgs e)
        {
            // Reapplies auto-fill on every grid resize; DoResize returns at once while auto-fill
            // is off.
            DoResize();
        }

        /// <summary>
        /// Colours each cell as it is painted. Cells marked Fade keep their highlight. Other cells
        /// take the column's saved colours or, failing those, the theme group named by the column
        /// info. Odd and even rows alternate between the two colour pairs; row 3, for example,
        /// takes the odd pair. Net volume and net value text is then tinted by sign, and a zero
        /// value keeps the column colour.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(object sender, EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventArgs e)
        {
            EvteRio.Windows.iGridLib.Collections.iGCell eCell = this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            if (eCell.AuxValue != null && eCell.AuxValue is string && ConversionUtils.ToString(eCell.AuxValue) == "Fade")
                return;
            int rowIndex = e.RowIndex;

            // Defaults are set first, so a column with neither saved nor theme colours keeps them
            // when the method returns early below.
            e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

            TickerChartLive_Properties.clsMarketWatchColumnColor columnColors = this._Properties.ColumnsSettings.ColumnDefaults(eCell.ColKey);
            if (columnColors == null)
            {

                switch (AvailableColumnsService.Instance.GetColumnInfo(eCell.ColKey, true).ThemeColor)
                {
                    case ColumnColor.DefaultColor:
                        columnColors = new TickerChartLive_Properties.clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                        break;

                    case ColumnColor.UpColor:
                        columnColors = new TickerChartLive_Properties.clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                        break;

                    case ColumnColor.DownColor:
                        columnColors = new TickerChartLive_Properties.clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                        break;

                    case ColumnColor.PriceColor:
                        columnColors = new TickerChartLive_Properties.clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                        break;
                }
            }

            if (columnColors == null)
                return;
            e.ForeColor = ((rowIndex % 2 != 0) ? columnColors.Odd_ForeColor : columnColors.Even_ForeColor);
            e.BackColor = ((rowIndex % 2 != 0) ? columnColors.Odd_BackColor : columnColors.Even_BackColor);

            double curValue;
            switch (eCell.ColKey)
            {
                case AvailableColumnsKeys.Net_Volume:
                case AvailableColumnsKeys.Net_Value:

                    curValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(eCell.Value));
                    if (curValue > 0)
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                    else if (curValue < 0)
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                    break;
            }
        }

        /// <summary>
        /// Draws the percent column's background as a two-part bar: the inflow share in the up
        /// colour and the rest in the down colour, both one pixel shorter than the cell. For
        /// example, a 100-pixel cell showing 30% gets a 30-pixel up part and a 70-pixel down part.
        /// Left to right the up part comes first; in Arabic it moves to the right edge and the down
        /// part starts at the left.
        /// </summary>
        private void IGrid1_CustomDrawCellBackground(object sender, EvteRio.Windows.iGridLib.iGCustomDrawCellEventArgs e)
        {
            double perescentValue = 0;
            // The value is read from the percent column in the painted row, with the percent sign
            // stripped; a NaN result leaves the background undrawn.
            perescentValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(Strings.Replace(ConversionUtils.ToString(this.CustomIGrid1.Cols[AvailableColumnsKeys.Liquidity_percent].Cells[e.RowIndex].Value), "%", ""));
            if (Double.IsNaN(perescentValue))
                return;

            var X = e.Bounds.X;
            var Y = e.Bounds.Y;
            var IWidth = (int)(e.Bounds.Width * perescentValue / 100);
            var remainingWidth = e.Bounds.Width - IWidth;
            var IHeight = e.Bounds.Height;

            int X1 = 0, width1 = 0;
            if (!GlobalFlags.IsArabic)
            {
                X1 = 0;
                width1 = IWidth;
            }
            else
            {
                X1 = remainingWidth;
                width1 = 0;
            }
            using (SolidBrush TBshBrush = new SolidBrush(Main.CurrentTheme.Grid_LiquidityBar_BackColor_UpColor))
                e.Graphics.FillRectangle(TBshBrush, X + X1 + 0, Y, IWidth, IHeight - 1);

            using (SolidBrush ABshBrush = new SolidBrush(Main.CurrentTheme.Grid_LiquidityBar_BackColor_DownColor))
                e.Graphics.FillRectangle(ABshBrush, X + width1 + 0, Y, remainingWidth, IHeight - 1);
        }

        /// <summary>
        /// Draws the average of the loaded history as a dashed horizontal line across the whole
        /// X-axis range, with a boxed label just right of the line's left end showing the value in
        /// #,# format. Missing data, a missing average or a non-finite position skips the drawing,
        /// and any exception is logged so that painting continues.
        /// </summary>
        private void Ctrl_BarChart1_PostPaint(object sender, System.Windows.Forms.DataVisualization.Charting.ChartPaintEventArgs e)
        {
            try
            {
                if (this.m_HistoricalLiquidityInfo == null)
                    return;

                var average = m_HistoricalLiquidityInfo.GetAverage();
                if (average == null)
                    return;

                var yValue = GetChartDataPointYValue(average);
                if (Double.IsNaN(yValue))
                    return;

                // Chart-area positions are relative values; GetAbsolutePoint below turns them into
                // pixels before the line is drawn.
                float Y1 = (float)e.ChartGraphics.GetPositionFromAxis("mainChartArea", System.Windows.Forms.DataVisualization.Charting.AxisName.Y, yValue);

                if (Double.IsInfinity(Y1) || Double.IsNaN(Y1))
                    return;

                var X1 = (float)e.ChartGraphics.GetPositionFromAxis("mainChartArea", System.Windows.Forms.DataVisualization.Charting.AxisName.X, _BarChart.ChartAreas[0].AxisX.Minimum);

                var X2 = (float)e.ChartGraphics.GetPositionFromAxis("mainChartArea", System.Windows.Forms.DataVisualization.Charting.AxisName.X, _BarChart.ChartAreas[0].AxisX.Maximum);

                PointF Point1 = new PointF(X1, Y1);
                PointF Point2 = new PointF(X2, Y1);

                Point1 = e.ChartGraphics.GetAbsolutePoint(Point1);
                Point2 = e.ChartGraphics.GetAbsolutePoint(Point2);

                // Draw the line
                PenMapper penMapper = new PenMapper(Main.CurrentTheme.Chart_Series_LineColor);
                penMapper.Width = 1;
                penMapper.DashStyle = DashStyle.Dash;
                penMapper.DashPattern = new float[] { 4, 4, 4, 4 };
                e.ChartGraphics.Graphics.DrawLine(penMapper.GetPen(), Point1, Point2);

                Font textFont = new Font("Verdana", 10, FontStyle.Regular, GraphicsUnit.Pixel);
                var textValue = ConversionUtils.ToString(yValue, "#,#");
                SizeF textSize = TextUtils.MeasureString(e.ChartGraphics.Graphics, textValue, textFont);

                // The box is centred vertically on the line and padded by 4 pixels in width. For
                // text 12 pixels high, its top sits 8 pixels above the line.
                var textRect = new Rectangle((int)(Point1.X + 5), (int)(Point1.Y - (textSize.Height + 4) / 2), (int)(textSize.Width + 4), (int)(textSize.Height));

                using (SolidBrush backFill = new SolidBrush(Main.CurrentTheme.Chart_Series_BackColor))
                    e.ChartGraphics.Graphics.FillRectangle(backFill, textRect);

                using (Pen txtPen = new Pen(Main.CurrentTheme.Chart_Series_LineColor))
                    e.ChartGraphics.Graphics.DrawRectangle(txtPen, textRect);

                StringFormat middle_text_format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Center, StringAlignment.Center);

                using (var textCaptionBrush = new SolidBrush(Main.CurrentTheme.Chart_Legend_FontColor1))
                    TextUtils.DrawString(e.ChartGraphics.Graphics, textValue, textFont, textCaptionBrush, textRect, middle_text_format);

            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Draws the legend panel above the chart: the series title centred in the large font, and
        /// below it the translated Date caption followed by the same title in the small font. In
        /// Arabic both lines are drawn right-to-left with far alignment, and the first line reuses
        /// the centred position measured above. Errors are logged so that painting continues.
        /// </summary>
        private void PnlLegend_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                Common.FontMapper font1 = Main.CurrentTheme.LargeFont;
                Common.FontMapper font2 = Main.CurrentTheme.XSmallFont;
                var legendText = _BarChart.Series[0].LegendText;
                var totalLegend = TcTextTranslation.ArabizingFormText("Date", 24) + ": " + legendText;

                var xPos = 10;
                var yPos = 10;
                int contentWidth;
                var titleSize = TextUtils.MeasureString(e.Graphics, legendText, font1.Font);
                contentWidth = (int)titleSize.Width;
                xPos = (int)((_Panel1.Width - contentWidth) / 2d);
                if (!GlobalFlags.IsArabic)
                {
                    using (SolidBrush textBrush = new SolidBrush(Main.CurrentTheme.Chart_Legend_FontColor1))
                        TextUtils.DrawString(e.Graphics, legendText, font1.Font, textBrush, xPos, yPos);

                    yPos = 30;
                    titleSize = TextUtils.MeasureString(e.Graphics, totalLegend, font2.Font);
                    contentWidth = (int)titleSize.Width;
                    xPos = (int)((_Panel1.Width - contentWidth) / 2d);

                    using (SolidBrush textBrush = new SolidBrush(Main.CurrentTheme.Chart_Legend_FontColor2))
                        TextUtils.DrawString(e.Graphics, totalLegend, font2.Font, textBrush, xPos, yPos);
                }
                else
                {
                    StringFormat format1 = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Far, StringAlignment.Near, StringFormatFlags.DirectionRightToLeft);

                    yPos = 10;
                    using (SolidBrush textBrush = new SolidBrush(Main.CurrentTheme.Chart_Legend_FontColor1))
                        TextUtils.DrawString(e.Graphics, legendText, font1.Font, textBrush, xPos, yPos, format1);

                    yPos = 30;
                    titleSize = TextUtils.MeasureString(e.Graphics, totalLegend, font2.Font);
                    contentWidth = (int)titleSize.Width;
                    xPos = (int)((_Panel1.Width - contentWidth) / 2d);
                    using (SolidBrush textBrush = new SolidBrush(Main.CurrentTheme.Chart_Legend_FontColor2))
                        TextUtils.DrawString(e.Graphics, totalLegend, font2.Font, textBrush, xPos, yPos, format1);
                }
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region IHistoricalLiquiditySubscriber
        public HashSet<string> Symbols
        {
            // Null until LiquidityDetails has run for a known symbol.
            get { return internalsymbols; }
        }

        /// <summary>
        /// Describes this screen's subscription. It is empty when there is no symbol or the symbol
        /// is unknown; otherwise it has one entry for the symbol at the current interval, and
        /// Symbols is reset to that symbol alone.
        /// </summary>
        public List<LiquidityForSpecificInterval> LiquidityDetails()
        {
            if (string.IsNullOrEmpty(m_CompanySymbol))
                return new List<LiquidityForSpecificInterval>();
            if (MarketsInfoService.Instance.GetCompanyInfo(m_CompanySymbol) == null)
            {
                return new List<LiquidityForSpecificInterval>();
            }
            this.internalsymbols = new HashSet<string>() { m_CompanySymbol };
            var internalIntervals = new List<LiquidityForSpecificInterval>();
            internalIntervals.Add(new LiquidityForSpecificInterval(m_CompanySymbol, this.HistoricalLiquidityInterval));
            return internalIntervals;
        }

        /// <summary>
        /// Handles a batch of feed updates under the lock. Updates for another interval or symbol
        /// are skipped. Before the history is filled they are buffered in arrival order; afterwards
        /// each one updates or inserts its grid row, is added to the loaded info and is appended to
        /// the chart. Nothing is applied once the window is disposed or has no handle, and
        /// exceptions are logged instead of being passed to the caller.
        /// </summary>
        public void PushLiquidityRealTimeUpdates(List<LiquidityStreamerMessageInfo> updates)
        {
            lock (m_MarketLiquidityFeedDataLockObject)
            {
                try
                {
                    // ignore the feed updates if the screen is disposed
                    if (this.IsDisposed || !this.IsHandleCreated)
                        return;

                    // Once live, updates are dropped if there is no loaded data to write them into.
                    if (feedActivated && m_HistoricalLiquidityInfo == null)
                        return;
                    foreach (var newLiquidityRecord in updates)
                    {
                        if (newLiquidityRecord.Interval == this.HistoricalLiquidityInterval)
                        {
                            var symbol = newLiquidityRecord.Company.Symbol;
                            if (String.IsNullOrEmpty(symbol) || symbol != m_CompanySymbol)
                            {
                                continue;
                            }
                            // Converts the streamer message into the same record type the loaded
                            // history uses, so grid, chart and dedupe code handle both alike.
                            var newHistoricalLiquidityRow = new HistoricalLiquidityRecordInfo(newLiquidityRecord);

                            if (feedActivated)
                            {
                                // check if the time already added, then update it's row
                                // else add it at the end
                                AddRecord(newHistoricalLiquidityRow);
                                // add historical record to the info (And the info adds it to the list)
                                m_HistoricalLiquidityInfo.AddHistoricalLiquidityRow(newHistoricalLiquidityRow);
                                AddChartDataPoint(newHistoricalLiquidityRow);
                            }
                            else
                            {
                                // to keep incoming messages in sequence
                                // (*) because it is multi-thread and the server will keep sending us feeds updates while we are still loading the historical data
                                m_IncomingMessages.Add(newHistoricalLiquidityRow);
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }

        #endregion

        #region " Context Menus "

        /// <summary>
        /// Attaches a 175-wide symbol context menu to the grid. It holds company, open-in-screen
        /// and broker items, chart print entries, export, auto-fill, the summary toggle and
        /// properties. The summary item is kept in a field because GetProperties and the visibility
        /// handler read and flip its check.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            _ContextMenu = new ContextMenuSymbolControl(175, this);
            this._CustomGridContainer.MainGrid.ContextMenuStrip = _ContextMenu;
            _ContextMenu.AddItem_CompanyNameItem();
            _ContextMenu.AddItem_OpenInScreenItem();
            _ContextMenu.AddItem_BrokerBuyAndSellItem();
            this.m_BarChart_PrintPreviewItemCotnextMenu = _ContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Print Preview", 22), Main.CurrentTheme.DockPanel_OptionsMenu_PrintPreviewWindow, null, new EventHandler(ContextMenuSymbol_BarChart_PrintPreview_Click));
            this.m_BarChart_PrintItemCotnextMenu = _ContextMenu.AddMenuItem(Services.TextTranslation.TcTextTranslation.ArabizingFormText("Print", 23), Main.CurrentTheme.DockPanel_OptionsMenu_PrintWindow, null, new EventHandler(ContextMenuSymbol_BarChart_Print_Click));
            _ContextMenu.AddSeparator();
            _ContextMenu.AddItem_ExportTo(false, true);
            this.m_ColumnsAutoFillItemCotnextMenu = _ContextMenu.AddMenuItem(Services.TextTranslation.TcTextTranslation.ArabizingFormText("Columns Auto Fill", 67), Main.CurrentTheme.ColumnAutoFill, null, new EventHandler(ContextMenuSymbol_ColumnsAutoFill_Click));
            _ContextMenu.AddSeparator();
            this.m_ShowColumnsSummaryItemCotnextMenu = _ContextMenu.AddMenuItem(Services.TextTranslation.TcTextTranslation.ArabizingFormText("Show Columns Summary", 0), Main.CurrentTheme.Columns_Summary_Icon, null, new EventHandler(ContextMenuSymbol_ColumnsSummary_Click));
            _ContextMenu.AddSeparator();
            this.m_PropreatiesItemCotnextMenu = _ContextMenu.AddMenuItem(Services.TextTranslation.TcTextTranslation.ArabizingFormText("Properties", 12), Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, new EventHandler(ContextMenuSymbol_Properties_Click));
        }


        private void ContextMenuSymbol_BarChart_PrintPreview_Click(object sender, EventArgs e)
        {
            // The two print items print the bar chart; PrintWindow and PrintPreviewWindow print
            // the grid instead.
            this._BarChart.Printing.PrintPreview();
        }

        private void ContextMenuSymbol_BarChart_Print_Click(object sender, EventArgs e)
        {
            this._BarChart.Printing.Print(true);
        }

        private void ContextMenuSymbol_Properties_Click(object sender, EventArgs e)
        {
            OpenHistoricalLiquidityPropertiesScreen(null, 0, null);
        }

        private void ContextMenuSymbol_ColumnsAutoFill_Click(object sender, EventArgs e)
        {
            // Turns auto-fill back on and applies it at once.
            this._Properties.ColumnsAutoFill = true;
            DoResize();
        }

        private void ContextMenuSymbol_ColumnsSummary_Click(object sender, EventArgs e)
        {
            // The container raises its visibility event, which flips this item's check.
            _CustomGridContainer.ChangeColumnsSummaryVisibility();
        }

        #endregion

        #region "IContextMenuInfo"
        public System.Collections.Generic.List<string> GetSelectedSymbols()
        {
            // The menu always acts on the screen's single symbol, never on selected grid rows.
            return new System.Collections.Generic.List<string> { GetCompanySymbol() };
        }

        public string GetCompanySymbol()
        {
            return this.m_CompanySymbol;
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
            // Hands the context menu the grid that export and printing work on.
            return this.CustomIGrid1;
        }

        public void SelectWatchlist(string watchlistID) //IContextMenuInfo, IScreen
        {
        }
        #endregion

        #region IScreen implementations
        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLink;
        }

        /// <summary>
        /// used in case of double click on board in smart dock, to get the company symbol to fill show watch with it
        /// </summary>
        /// <returns></returns>
        public string GetActiveSymbol()
        {
            return GetCompanySymbol();
        }

        /// <summary>
        /// this handle when market is open and we need to clear data
        /// </summary>
        /// <param name="marketAbrv"></param>
        public void OnMarketOpenReset(string marketAbrv)
        {
            //nothing
        }

        public void NotesUpdated(string symbol)
        {
        }

        /// <summary>
        /// when another screen updates, which need to update this screen according to auto link
        /// </summary>
        /// <param name="symbol"></param>
        public void UpdateAutoLinkScreen(string symbol)
        {
            // Goes through the CompanySymbol setter, so a linked change causes a full reload.
            CompanySymbol = symbol;
        }

        /// <summary>
        /// this reset all, meaning, resubscribe, or refill from scratch
        /// </summary>
        public void ResetScreen()
        {
            // Reloads the current symbol from scratch. LoadReport calls this after every settings
            // change.
            UpdateChartData(CompanySymbol);
        }


        void IScreen.PrintPreviewScreen()
        {
            this.PrintPreviewWindow();
        }
        /// <summary>
        /// Previews the grid, not the chart, in colour single-layout style.
        /// </summary>
        public override void PrintPreviewWindow()
        {
            this.m_PrintManager.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.ColorSingleLayout;
            this.m_PrintManager.PrintPreview(this.CustomIGrid1);
        }

        void IScreen.PrintScreen()
        {
            this.PrintWindow();
        }
        /// <summary>
        /// Prints the grid, not the chart, in colour single-layout style.
        /// </summary>
        public override void PrintWindow()
        {
            this.m_PrintManager.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.ColorSingleLayout;
            this.m_PrintManager.Print(this.CustomIGrid1);
        }


        /// <summary>
        /// Resets the grid container first and then reloads the data.
        /// </summary>
        void IScreen.Reset()
        {
            _CustomGridContainer.Reset();
            ResetScreen();
        }

        public override bool ShowCloneScreenOption()
        {
            return true;
        }

        /// <summary>
        /// Opens a copy of this screen docked to the bar. The Liquidity authorization check, which
        /// shows the reason when refused, and the open-screen limit come first. The settings are
        /// then refreshed through Properties, cloned, cleared of auto-link and applied through the
        /// new screen's Properties setter, which loads its data.
        /// </summary>
        public override void CloneScreen()
        {
            UnAuthorizedFeatureReason info = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Liquidity, out info))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Liquidity, this, info);
                return;
            }
            // check to open the screen or not
            if (!DockableScreensService.Instance.IsAllowToOpenScreen(this.Type))
                return;

            clsHistoricalLiquidityProperties cloneProperties = ((clsHistoricalLiquidityProperties)clsPropertiesReadWrite.CloneProperties(this.Properties));

            HistoricalLiquidityScreen newDockableForm = new HistoricalLiquidityScreen();
            // The copy starts with no auto-link colour, whatever this screen's link is.
            cloneProperties.AutoLink = AutoLinkColor.None;

            newDockableForm.Properties = cloneProperties;
            OpenDockableWindow(newDockableForm, DockState.DockBar);
        }
        #endregion

    }
}
