/*
 * Shows a dockable grid that compares market capital and strategy capital day by day, from a
 * back-test of the selected strategy over a chosen period and interval. LoadReport clears the grid
 * and queues LoadHistoricalData on the AsyncWorker. That method builds the request from the
 * screen's WatchListId, SectorId, Period, Interval and SelectedStrategyIdentifier plus the
 * application-wide initial capital and commission, then passes the result with BeginInvoke to
 * PublishBulkRealTimeData, which fills one row per date and sorts newest first. Other screens
 * follow along through three events: LoadReportRequested before each load, StrategyDataChanged
 * with the result list, and RowChanged with a row's yyyy-MM-dd key when the user moves through the
 * grid; SetRowSelectedAtDate works in the other direction. Column widths follow a fixed proportion
 * scheme while the ColumnsAutoFill flag in _Properties is set, and resizing a column by hand
 * clears that flag.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Common;
using Common.AsyncWorker;
using Common.ServerLogger;

using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.Markets;

using TickerChartLive.Services.TextTranslation;

using TickerChartLive.Views.Controls.ContextMenu;

using FenvoVo.Menu.ContextMenu;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;

using EvteRio.Windows.iGridLib;

using TickerChartDocking.Docking;

using ObtaRia;
using TickerChartLive_Properties;
using TickerChartLive.Services.AvailableColumns;
using FieldFormatService = Common.FormattingValuesUtilsForLive;


namespace TickerChartLive.Views.Screens.StrategyBackTesting
{
    public class StrategyBackTestingHistoricalDataScreen : TickerChartLive.Views.Screens.TickerChartDockContent.TCDockContent, TickerChartLive.Services.Screens.IScreen, TickerChartLive.Views.Controls.ContextMenu.IContextMenuInfo
    {
        /// <summary>
        /// Backing fields for the three events. Each is read and swapped atomically by the custom
        /// accessors and invoked directly by the method that raises the event; null means there is
        /// no subscriber.
        /// </summary>
        private StrategyBackTesting_HistoricalData_StrategyDataChangedHandler _StrategyDataChanged;
        private StrategyBackTesting_HistoricalData_LoadReportRequestedChangedHandler _LoadReportRequested;
        private StrategyBackTesting_HistoricalData_RowChangedRequestedChangedHandler _RowChanged;

        /// <summary>
        /// Signature of StrategyDataChanged: it receives the strategy identifier and interval the
        /// load used, and the same list that then fills the grid, still in the order the back-test
        /// returned it.
        /// </summary>
        public delegate void StrategyBackTesting_HistoricalData_StrategyDataChangedHandler(string strategyID, string interval, List<cls_StrategyHistoricalData_Info> listStrategyHistoricalDataInfo);
        public delegate void StrategyBackTesting_HistoricalData_LoadReportRequestedChangedHandler();
        /// <summary>
        /// The string is a grid row key, which is the row's date formatted as yyyy-MM-dd.
        /// </summary>
        public delegate void StrategyBackTesting_HistoricalData_RowChangedRequestedChangedHandler(string date);

        /// <summary>
        /// Lock-free subscription. The accessor combines the handler into a snapshot of the field
        /// and publishes the result with CompareExchange only if the field still holds that
        /// snapshot. If another thread changed the field in between, the loop retries with the
        /// value it found, so a concurrent add or remove is not lost.
        /// </summary>
        public event StrategyBackTesting_HistoricalData_StrategyDataChangedHandler StrategyDataChanged
        {
            add
            {
                StrategyBackTesting_HistoricalData_StrategyDataChangedHandler strategyDataChangedHandler = _StrategyDataChanged;
                while (true)
                {
                    StrategyBackTesting_HistoricalData_StrategyDataChangedHandler strategyDataChangedHandler2 = strategyDataChangedHandler;
                    StrategyBackTesting_HistoricalData_StrategyDataChangedHandler value2 = (StrategyBackTesting_HistoricalData_StrategyDataChangedHandler)Delegate.Combine(strategyDataChangedHandler2, value);
                    // CompareExchange returns the field's value from before the call, so equality
                    // with the snapshot means the swap took place.
                    strategyDataChangedHandler = System.Threading.Interlocked.CompareExchange(ref _StrategyDataChanged, value2, strategyDataChangedHandler2);
                    if ((object)strategyDataChangedHandler == strategyDataChangedHandler2)
                    {
                        break;
                    }
                }
            }
            // Same retry loop as add, but with Delegate.Remove; removing a handler that was never
            // added leaves the invocation list unchanged, and the swap still succeeds.
            remove
            {
                StrategyBackTesting_HistoricalData_StrategyDataChangedHandler strategyDataChangedHandler = _StrategyDataChanged;
                while (true)
                {
                    StrategyBackTesting_HistoricalData_StrategyDataChangedHandler strategyDataChangedHandler2 = strategyDataChangedHandler;
                    StrategyBackTesting_HistoricalData_StrategyDataChangedHandler value2 = (StrategyBackTesting_HistoricalData_StrategyDataChangedHandler)Delegate.Remove(strategyDataChangedHandler2, value);
                    strategyDataChangedHandler = System.Threading.Interlocked.CompareExchange(ref _StrategyDataChanged, value2, strategyDataChangedHandler2);
                    if ((object)strategyDataChangedHandler == strategyDataChangedHandler2)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Raised at the start of LoadReport, before the grid is cleared and the load is queued;
        /// its accessors follow the same compare-and-swap loop as StrategyDataChanged.
        /// </summary>
        public event StrategyBackTesting_HistoricalData_LoadReportRequestedChangedHandler LoadReportRequested
        {
            add
            {
                StrategyBackTesting_HistoricalData_LoadReportRequestedChangedHandler loadReportRequestedChangedHandler = _LoadReportRequested;
                while (true)
                {
                    StrategyBackTesting_HistoricalData_LoadReportRequestedChangedHandler loadReportRequestedChangedHandler2 = loadReportRequestedChangedHandler;
                    StrategyBackTesting_HistoricalData_LoadReportRequestedChangedHandler value2 = (StrategyBackTesting_HistoricalData_LoadReportRequestedChangedHandler)Delegate.Combine(loadReportRequestedChangedHandler2, value);
                    loadReportRequestedChangedHandler = System.Threading.Interlocked.CompareExchange(ref _LoadReportRequested, value2, loadReportRequestedChangedHandler2);
                    if ((object)loadReportRequestedChangedHandler == loadReportRequestedChangedHandler2)
                    {
                        break;
                    }
                }
            }
            remove
            {
                StrategyBackTesting_HistoricalData_LoadReportRequestedChangedHandler loadReportRequestedChangedHandler = _LoadReportRequested;
                while (true)
                {
                    StrategyBackTesting_HistoricalData_LoadReportRequestedChangedHandler loadReportRequestedChangedHandler2 = loadReportRequestedChangedHandler;
                    StrategyBackTesting_HistoricalData_LoadReportRequestedChangedHandler value2 = (StrategyBackTesting_HistoricalData_LoadReportRequestedChangedHandler)Delegate.Remove(loadReportRequestedChangedHandler2, value);
                    loadReportRequestedChangedHandler = System.Threading.Interlocked.CompareExchange(ref _LoadReportRequested, value2, loadReportRequestedChangedHandler2);
                    if ((object)loadReportRequestedChangedHandler == loadReportRequestedChangedHandler2)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Raised by ChangedRow after a key or mouse selection in the grid, and not by
        /// SetRowSelectedAtDate; its accessors use the same compare-and-swap loop.
        /// </summary>
        public event StrategyBackTesting_HistoricalData_RowChangedRequestedChangedHandler RowChanged
        {
            add
            {
                StrategyBackTesting_HistoricalData_RowChangedRequestedChangedHandler rowChangedRequestedChangedHandler = _RowChanged;
                while (true)
                {
                    StrategyBackTesting_HistoricalData_RowChangedRequestedChangedHandler rowChangedRequestedChangedHandler2 = rowChangedRequestedChangedHandler;
                    StrategyBackTesting_HistoricalData_RowChangedRequestedChangedHandler value2 = (StrategyBackTesting_HistoricalData_RowChangedRequestedChangedHandler)Delegate.Combine(rowChangedRequestedChangedHandler2, value);
                    rowChangedRequestedChangedHandler = System.Threading.Interlocked.CompareExchange(ref _RowChanged, value2, rowChangedRequestedChangedHandler2);
                    if ((object)rowChangedRequestedChangedHandler == rowChangedRequestedChangedHandler2)
                    {
                        break;
                    }
                }
            }
            remove
            {
                StrategyBackTesting_HistoricalData_RowChangedRequestedChangedHandler rowChangedRequestedChangedHandler = _RowChanged;
                while (true)
                {
                    StrategyBackTesting_HistoricalData_RowChangedRequestedChangedHandler rowChangedRequestedChangedHandler2 = rowChangedRequestedChangedHandler;
                    StrategyBackTesting_HistoricalData_RowChangedRequestedChangedHandler value2 = (StrategyBackTesting_HistoricalData_RowChangedRequestedChangedHandler)Delegate.Remove(rowChangedRequestedChangedHandler2, value);
                    rowChangedRequestedChangedHandler = System.Threading.Interlocked.CompareExchange(ref _RowChanged, value2, rowChangedRequestedChangedHandler2);
                    if ((object)rowChangedRequestedChangedHandler == rowChangedRequestedChangedHandler2)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Screen type passed to the docking service when counting open screens against the maximum
        /// in IsScreenSpecificFeaturesAreAuthorized.
        /// </summary>
        public override ScreenType Type => ScreenType.StrategyBackTestingHistoricalData;

        public override Size DefaultSize => new Size(1020, 750);

        /// <summary>
        /// Period, Interval, WatchListId, SectorId and SelectedStrategyIdentifier are read by
        /// LoadHistoricalData when the queued request runs, so they must be set before LoadReport
        /// is called; GetStartDateFromPeriod turns Period into the start date.
        /// </summary>
        public EnumPeriods Period { get; set; }

        public string Interval { get; set; }

        public string WatchListId { get; set; }

        public string SectorId { get; set; }

        /// <summary>
        /// A null or empty identifier makes LoadHistoricalData skip the back-test and publish an
        /// empty list, which leaves the grid empty.
        /// </summary>
        public string SelectedStrategyIdentifier { get; set; }

        /// <summary>
        /// Returns the same value as GetWatchListID.
        /// </summary>
        public override string GetWatchlistID()
        {
            return WatchListId;
        }

        /// <summary>
        /// Screen-specific features are allowed only when the back-testing feature is authorized
        /// and the docking service reports that open screens of this type are within the limit;
        /// both checks must pass.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!(AuthorizationService.Instance.IsAuthorized(FeatureType.StrategyBacktestingScreen)))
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
        /// The setter requires a clsBackTesting_Screen_HistoricalData. The cast runs before
        /// SetProperties and outside its try block, so any other clsProperties type throws
        /// InvalidCastException to the caller.
        /// </summary>
        public TickerChartLive_Properties.clsProperties Properties
        {
            get
            {
                return GetProperties();
            }
            set
            {
                SetProperties((clsBackTesting_Screen_HistoricalData)value);
            }
        }

        /// <summary>
        /// Settings object for the screen. The constructor fills it with defaults and SetProperties
        /// replaces it; DoResize and the column handlers read and write its ColumnsAutoFill flag.
        /// </summary>
        public TickerChartLive_Properties.clsBackTesting_Screen_HistoricalData _Properties = null;

        /// <summary>
        /// Stamps the current WindowGUID and the tab settings onto _Properties and returns that
        /// same object. If _Properties is null, the resulting exception is logged and null is
        /// returned.
        /// </summary>
        private TickerChartLive_Properties.clsBackTesting_Screen_HistoricalData GetProperties()
        {
            try
            {
                _Properties.WindowGUID = WindowGUID;
                GetTabProperties(_Properties);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return _Properties;
        }

        /// <summary>
        /// Stores the incoming object as the screen's settings and applies its tab settings. When
        /// the screen theme recorded in application properties differs from the current theme,
        /// lProperties.SetThemeColors runs first, before the object is stored, so SetTabProperties
        /// receives the updated colors.
        /// </summary>
        private void SetProperties(TickerChartLive_Properties.clsBackTesting_Screen_HistoricalData lProperties)
        {
            try
            {
                if (ApplicationStateService.Instance.ApplicationProperties.ScreenTheme != ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme)
                {
                    lProperties.SetThemeColors();
                }

                _Properties = lProperties;

                SetTabProperties(_Properties);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Joins the runtime type name and WindowGUID with a comma.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType() + "," + this.WindowGUID;
        }

        /// <summary>
        /// A custom title set by the user takes precedence; when CustomTitle is null or empty, the
        /// translated default caption is used instead.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            TickerChartLive.Views.Screens.TickerChartDockContent.WindowTitleInfo wti = new TickerChartLive.Views.Screens.TickerChartDockContent.WindowTitleInfo();
            wti.Title = new WindowTitleTextItem(this.CustomTitle);

            if (string.IsNullOrEmpty(wti.Title.Text))
            {
                wti.Title = new WindowTitleTextItem(GetWindowTitle());
            }

            return wti;
        }

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("استراتيجية: ", 0);
        }

        /// <summary>
        /// The order of steps matters. printManager is created before the try block, so the print
        /// methods have an object even if later setup throws. InitializeComponent creates the
        /// components container, and the default properties are loaded before InitDesigner.
        /// InitGrid needs the grid that InitDesigner creates, and BuildContextMenuSymbol attaches
        /// its menu to that grid.
        /// </summary>
        public StrategyBackTestingHistoricalDataScreen()
        {
            printManager = new EvteRio.Windows.iGridLib.Printing.iGPrintManager();

            try
            {
                InitializeComponent();

                _Properties = (TickerChartLive_Properties.clsBackTesting_Screen_HistoricalData)clsPropertiesReadWrite.ReadDefaultProperties(typeof(TickerChartLive_Properties.clsBackTesting_Screen_HistoricalData));

                InitDesigner();

                // The screen can dock on any side or as a tabbed document.
                this.DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;
                this.ShowIcon = false;
                this.ShowInTaskbar = false;
                this.SetControlsDirection();

                InitGrid();
                this.BuildContextMenuSymbol();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

        }

        /// <summary>
        /// Container created by InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Creates the loading panel and the grid, wires the grid's event handlers and lays out
        /// both controls to fill the screen. The property changes sit between BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout, so the grid and the form apply them in one pass.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                loadingPanel = new CustomLoadingPanel();


                this.customGrid = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
                this.customGrid.CellDynamicFormatting += new EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventHandler(CustomIGrid_CellDynamicFormatting);
                this.customGrid.KeyUp += new System.Windows.Forms.KeyEventHandler(IGrid1_KeyUp);
                this.customGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(IGrid1_MouseDown);
                this.customGrid.ColDividerDoubleClick += new EvteRio.Windows.iGridLib.iGColDividerDoubleClickEventHandler(this.CustomIGrid1_ColDividerDoubleClick);
                this.customGrid.Resize += new System.EventHandler(this.CustomIGrid1_Resize);
                this.customGrid.ColWidthChanging += new EvteRio.Windows.iGridLib.iGColWidthEventHandler(this.CustomIGrid1_ColWidthChanging);
                ((System.ComponentModel.ISupportInitialize)(this.customGrid)).BeginInit();
                this.SuspendLayout();

                this.loadingPanel.Location = new System.Drawing.Point(0, 0);
                this.loadingPanel.Dock = System.Windows.Forms.DockStyle.Fill;

                //'IGrid1
                this.customGrid.Dock = System.Windows.Forms.DockStyle.Fill;
                this.customGrid.GridLines.ExtendMode = EvteRio.Windows.iGridLib.iGGridLinesMode.Page;
                this.customGrid.Header.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
                this.customGrid.Header.DrawSystem = false;
                this.customGrid.Header.Height = 15;
                this.customGrid.HotTracking = false;
                this.customGrid.LayoutObject.Flags = EvteRio.Windows.iGridLib.iGLayoutFlags.FrozenHeader | EvteRio.Windows.iGridLib.iGLayoutFlags.FullRows | EvteRio.Windows.iGridLib.iGLayoutFlags.UpdateOnCell;
                this.customGrid.Location = new System.Drawing.Point(5, 33);
                this.customGrid.Name = "IGrid1";
                this.customGrid.PageCapacity = 300;
                this.customGrid.RowHeader.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
                this.customGrid.RowHeader.DrawSystem = false;
                this.customGrid.RowHeader.Visible = true;
                this.customGrid.RowHeader.Width = 19;
                this.customGrid.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
                this.customGrid.ScrollBarSettings.UseXPStyles = false;
                this.customGrid.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
                this.customGrid.ShowHorizontalGridlines = true;
                this.customGrid.ShowVerticalGridlines = true;
                this.customGrid.SingleClickEdit = true;
                this.customGrid.Size = new System.Drawing.Size(630, 252);
                this.customGrid.TabIndex = 4;
                this.customGrid.TreeCol = null;
                this.customGrid.ShowHLastRowLine = true;
                // The color of the line under the last row comes from the theme active when the
                // screen is built, while InitGrid later applies the application's grid-line
                // colors.
                this.customGrid.HorizontalLastRowColor = Main.CurrentTheme.Grid_Gridlines_Horizontal_Color;
                ((System.ComponentModel.ISupportInitialize)(this.customGrid)).EndInit();


                //'screen
                this.BackColor = Main.CurrentTheme.ChildForm_BackColor;


                // The loading panel is added before the grid, so it sits in front of the grid in
                // z-order and covers it while a load runs; both controls fill the screen.
                this.Controls.Add(this.loadingPanel);
                this.Controls.Add(this.customGrid);
                this.ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Mirrors the screen right to left only in the Arabic interface; otherwise the inherited
        /// direction is kept.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region " Report "

        /// <summary>
        /// Rebuilds the columns from the AvailableColumnsService list for this screen and uses two
        /// header rows. Row 1 holds group captions, with cells 1 and 4 each spanning three columns,
        /// and row 0 holds per-column captions. Captions are set by column index up to index 7, so
        /// the header layout assumes the service returns these columns in this order; if an
        /// assignment throws, the exception is logged and the color settings at the end are not
        /// applied.
        /// </summary>
        public void InitGrid()
        {
            try
            {
                //'grid frmt
                this.customGrid.Rows.Clear();
                this.customGrid.Cols.Clear();

                this.customGrid.RowHeader.Visible = false;
                this.customGrid.Header.Rows.Count = 2;

                AvailableColumnInfo[] columnInfo = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.StrategyBackTestingHistoricalData, AvailableColumnCategory.None);

                foreach (AvailableColumnInfo column in columnInfo)
                {
                    EvteRio.Windows.iGridLib.Collections.iGCol FC = this.customGrid.AddDefaultColumn(column.Name, column.Caption, column.Width, column.NeedNumbersFont, false, false);
                    // Columns cannot be moved, because the header spans and captions below are
                    // tied to column positions.
                    FC.AllowMoving = false;
                }

                // The spans cover columns 1 to 3 and columns 4 to 6, while column 0 and column 7
                // keep a separate caption in each header row.
                this.customGrid.Header.Cells[1, 1].SpanCols = 3;
                this.customGrid.Header.Cells[1, 4].SpanCols = 3;

                this.customGrid.Header.Cells[1, 0].Value = "";

                this.customGrid.Header.Cells[0, 0].Value = TcTextTranslation.ArabizingFormText("تاريخ ", 1);
                this.customGrid.Header.Cells[1, 1].Value = TcTextTranslation.ArabizingFormText("قيمة السوق (في نهاية اليوم)", 10);
                this.customGrid.Header.Cells[0, 1].Value = TcTextTranslation.ArabizingFormText("سعر", 12);
                this.customGrid.Header.Cells[0, 2].Value = TcTextTranslation.ArabizingFormText("تغير", 13);
                this.customGrid.Header.Cells[0, 3].Value = TcTextTranslation.ArabizingFormText("نسبة التغيير", 14);
                this.customGrid.Header.Cells[1, 1].TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;

                this.customGrid.Header.Cells[1, 4].Value = TcTextTranslation.ArabizingFormText("استراتيجية (في نهاية اليوم)", 11);
                this.customGrid.Header.Cells[0, 4].Value = TcTextTranslation.ArabizingFormText("سعر ", 12);
                this.customGrid.Header.Cells[0, 5].Value = TcTextTranslation.ArabizingFormText("تغير", 13);
                this.customGrid.Header.Cells[0, 6].Value = TcTextTranslation.ArabizingFormText("نسبة التغيير", 14);
                this.customGrid.Header.Cells[1, 4].TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;

                this.customGrid.Header.Cells[0, 7].Value = TcTextTranslation.ArabizingFormText("العلاقة النسبية", 4);
                this.customGrid.Header.Cells[1, 7].Value = TcTextTranslation.ArabizingFormText("نسبة السوق إلى إجمالي الأداء", 15);
                this.customGrid.Header.Cells[1, 7].TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;



                //'grid defaults
                this.customGrid.Header.Cells[1, 0].SortInfoVisible = EvteRio.Windows.iGridLib.iGBool.False;

                //'grid theme
                this.customGrid.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
                // Grid-line and selection colors come from the application-wide grid settings and
                // replace the values set in InitDesigner.
                this.customGrid.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
                this.customGrid.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
                this.customGrid.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
                this.customGrid.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
                this.customGrid.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
                this.customGrid.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
                this.customGrid.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            }

            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Starts a load. Subscribers to LoadReportRequested run first; then the grid is emptied,
        /// LoadHistoricalData is queued on the AsyncWorker under a key built from WindowGUID, and
        /// the loading panel is shown. The panel is hidden again by PublishBulkRealTimeData or by
        /// the error path in LoadHistoricalData.
        /// </summary>
        public void LoadReport()
        {
            try
            {
                if (_LoadReportRequested != null)
                {
                    _LoadReportRequested();
                }

                this.customGrid.Rows.Clear();

                string lRequestInfoGUID = WindowGUID + "_" + "LoadHistoricalData";

                this.requestInfo = new clsRequestInfo(lRequestInfoGUID);
                this.requestInfo.MethodName = new clsRequestInfo.DelegateMethodName(LoadHistoricalData);
                // The screen itself is passed as the only parameter, but LoadHistoricalData reads
                // the screen's properties directly and does not use it.
                this.requestInfo.Parameters = new object[] { this };

                AsyncWorker.GetInstance.AddRequest(lRequestInfoGUID, this.requestInfo);
                loadingPanel.ShowLoadingImage();
            }

            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs as the queued request. It builds the back-test inputs, calls
        /// GetStrategyHistoricalData, and from the finally block hands the result, or the empty
        /// list it started with, to PublishBulkRealTimeData through BeginInvoke, so the grid is
        /// updated on the thread that owns the window handle. When the handle has not been created,
        /// nothing is published and the loading panel stays visible.
        /// </summary>
        public void LoadHistoricalData(object[] parameters)
        {
            List<cls_StrategyHistoricalData_Info> lHSDI = new List<cls_StrategyHistoricalData_Info>();

            try
            {
                if (!string.IsNullOrEmpty(this.SelectedStrategyIdentifier))
                {
                    // Initial capital and commission are passed as the strings stored in
                    // application settings, without conversion.
                    string lInitialCapital = ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.InitialCapital;
                    string lCommission = ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.Commission;

                    string lSymbols = "";
                    string lWatchlistID = "";

                    // A system watchlist (not user-made) whose sector is SP_500_IDENTIFIER is sent
                    // by watchlist ID with no symbol list. Every other case sends the sector's
                    // symbols joined with commas and no watchlist ID, and an empty sector leaves
                    // both strings empty. For example, a sector holding symbols A, B and C sends
                    // "A,B,C".
                    if (!WatchlistsService.Instance.IsUserMade(this.WatchListId) && this.SectorId == WatchlistsCompaniesSectorSystemId.SP_500_IDENTIFIER)
                    {
                        lWatchlistID = this.WatchListId;
                    }
                    else
                    {
                        List<string> symbols = WatchlistsService.Instance.GetWatchlist(this.WatchListId).GetSector(this.SectorId).ToSymbols();
                        if (symbols.Count > 0)
                        {
                            lSymbols = string.Join(",", symbols);
                        }
                    }

                    DateTime lStartDate = cls_StrategyBackTesting_Operation.GetStartDateFromPeriod(this.Period);

                    lHSDI = cls_StrategyBackTesting_Operation.Instance.GetStrategyHistoricalData(this.Interval, lStartDate, lInitialCapital, lCommission, this.SelectedStrategyIdentifier, lSymbols, lWatchlistID);

                }
            }
            catch (Exception ex)
            {
                // On failure, hiding the loading panel is queued on the UI thread, and the finally
                // block still publishes lHSDI. That list is still empty, because the assignment
                // from the back-test is the last step of the try block.
                ServerLogger.Instance.LogError(ex);
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new MethodInvoker(HideLoadingImage));
                }
            }
            finally
            {
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new PublishHistoricalDataHandler(this.PublishBulkRealTimeData), lHSDI);
                }
            }
        }

        /// <summary>
        /// Delegate type used to pass the result list through BeginInvoke.
        /// </summary>
        private delegate void PublishHistoricalDataHandler(List<cls_StrategyHistoricalData_Info> listUpdates);

        /// <summary>
        /// Runs on the UI thread. It raises StrategyDataChanged with the list first, then writes
        /// one grid row per date and sorts the rows by Date, newest first; the finally block hides
        /// the loading panel even when an exception is logged.
        /// </summary>
        private void PublishBulkRealTimeData(List<cls_StrategyHistoricalData_Info> listUpdates)
        {
            try
            {
                if (_StrategyDataChanged != null)
                {
                    _StrategyDataChanged(this.SelectedStrategyIdentifier, this.Interval, listUpdates);
                }

                // The sort order is set before the rows are filled, but the rows are reordered
                // only by the Sort call after the loop.
                this.customGrid.SortObject.Clear();
                this.customGrid.SortObject.Add("Date");
                this.customGrid.SortObject[0].SortOrder = iGSortOrder.Descending;

                // Running baselines for the day-over-day change columns, both starting at the
                // initial capital. Each change is the current value minus the previous item's
                // value in list order, not display order. With initial capital 100000 and
                // MarketCapital values of 101500 and then 100800, PriceChange shows 1500 and then
                // -700. A baseline moves only when its column exists.
                double lDValue = ConversionUtils.ToDouble(ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.InitialCapital);
                double lStrategyDValue = ConversionUtils.ToDouble(ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.InitialCapital);
                for (int i = 0; i < listUpdates.Count; i++)
                {

                    cls_StrategyHistoricalData_Info HSDI = listUpdates[i];

                    // Rows are keyed by date as yyyy-MM-dd, so two items with the same date share
                    // one row and the later item's values overwrite the earlier ones, while the
                    // baselines still advance for both items.
                    if (!this.customGrid.Rows.KeyExists(ConversionUtils.ToString(HSDI.Date, "yyyy-MM-dd")))
                    {
                        this.customGrid.Rows.Add().Key = ConversionUtils.ToString(HSDI.Date, "yyyy-MM-dd");
                    }

                    iGRow lRow = this.customGrid.Rows[ConversionUtils.ToString(HSDI.Date, "yyyy-MM-dd")];
                    // The index symbol is taken from the default watchlist rather than
                    // WatchListId, is used only to choose formatting in FormatField, and is looked
                    // up again for every item.
                    string lWatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();
                    string lIndexSymbol = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(lWatchlistID);

                    // Each cell is written only when its column key exists in the grid.
                    if (this.customGrid.Cols.KeyExists("Date"))

                    {
                        lRow.Cells["Date"].Value = HSDI.Date;
                        lRow.Cells["Date"].FormatString = "{0:d/MMMM/yyyy}";
                    }

                    if (this.customGrid.Cols.KeyExists("Market"))

                    {
                        // The cells hold the strings returned by FormatField, not numbers.
                        lRow.Cells["Market"].Value = FieldFormatService.Instance.FormatField("MarketCapital", ConversionUtils.ToString(HSDI.MarketCapital), lIndexSymbol);
                    }

                    if (this.customGrid.Cols.KeyExists("PriceChange"))

                    {
                        double lValue = HSDI.MarketCapital - lDValue;
                        lDValue = HSDI.MarketCapital;
                        lRow.Cells["PriceChange"].Value = FieldFormatService.Instance.FormatField("MarketCapitalDiff", ConversionUtils.ToString(lValue), lIndexSymbol);
                    }

                    if (this.customGrid.Cols.KeyExists("MarketChange"))

                    {
                        lRow.Cells["MarketChange"].Value = FieldFormatService.Instance.FormatField("MarketCapitalChangePct", ConversionUtils.ToString(HSDI.MarketCapitalChangePct), lIndexSymbol);
                    }

                    if (this.customGrid.Cols.KeyExists("StrategyValue"))

                    {
                        lRow.Cells["StrategyValue"].Value = FieldFormatService.Instance.FormatField("StrategyCapital", ConversionUtils.ToString(HSDI.StrategyCapital), lIndexSymbol);
                    }

                    if (this.customGrid.Cols.KeyExists("StrategyChange"))

                    {
                        double lValue = HSDI.StrategyCapital - lStrategyDValue;
                        lStrategyDValue = HSDI.StrategyCapital;
                        lRow.Cells["StrategyChange"].Value = FieldFormatService.Instance.FormatField("StrategyCapitalDiff", ConversionUtils.ToString(lValue), lIndexSymbol);
                    }

                    if (this.customGrid.Cols.KeyExists("StrategyChange%"))

                    {
                        lRow.Cells["StrategyChange%"].Value = FieldFormatService.Instance.FormatField("StrategyCapitalChangePct", ConversionUtils.ToString(HSDI.StrategyCapitalChangePct), lIndexSymbol);
                    }

                    if (this.customGrid.Cols.KeyExists("RelativePerformance"))

                    {

                        lRow.Cells["RelativePerformance"].Value = FieldFormatService.Instance.FormatField("MarketToStrategyChangePct", ConversionUtils.ToString(HSDI.RelativePerformance), lIndexSymbol);
                    }


                }

                // Sorting by the Date column uses the cell's DateTime value, which is only
                // displayed as "d/MMMM/yyyy".
                this.customGrid.Sort();

                // Reapplies the proportional widths, because the new row count may have made the
                // vertical scrollbar appear or disappear.
                DoResize();
            }


            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

            }



            finally
            {
                HideLoadingImage();
            }
        }
        #endregion


        #region " Grid Methods "
        /// <summary>
        /// Sets column widths in proportion to the screen width while ColumnsAutoFill is on; it
        /// returns early when the settings are missing, auto fill is off or the grid has no
        /// columns. Date gets 15%, 70% is split into 14 equal units (3 each for StrategyValue and
        /// Market, 2 each for the four change columns), and RelativePerformance takes what is left,
        /// including rounding remainders. For a width of 1000 with no scrollbar: Date 150, unit 50,
        /// StrategyValue and Market 150 each, change columns 100 each, RelativePerformance 1000 -
        /// 700 - 150 = 150.
        /// </summary>
        public void DoResize()
        {

            try
            {
                if (_Properties == null || _Properties.ColumnsAutoFill == false)
                {
                    return;
                }

                if (this.customGrid.Cols.Count < 1)
                {
                    return;
                }

                // The width used is the screen's, not the grid's, minus the vertical scrollbar
                // when it is visible.
                int width = base.Width;

                if (this.customGrid.VScrollBar.Visible)
                {
                    width -= this.customGrid.VScrollBar.Width;
                }

                int w1 = (int)(width * 0.15);
                int w2 = (int)((width * 0.7) / 14);
                int w3Ex = width - (w2 * 14) - w1;



                // Columns are looked up by key; if a key is missing, the lookup throws, the
                // exception is logged, and the columns after it keep their old widths.
                this.customGrid.Cols["Date"].Width = w1;
                this.customGrid.Cols["StrategyValue"].Width = w2 * 3;

                this.customGrid.Cols["StrategyChange"].Width = w2 * 2;
                this.customGrid.Cols["StrategyChange%"].Width = w2 * 2;
                this.customGrid.Cols["Market"].Width = w2 * 3;

                this.customGrid.Cols["PriceChange"].Width = w2 * 2;
                this.customGrid.Cols["MarketChange"].Width = w2 * 2;
                this.customGrid.Cols["RelativePerformance"].Width = w3Ex;

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }


        }

        #endregion


        #region " TetoLib "

        /// <summary>
        /// Auto-link updates are ignored by this screen.
        /// </summary>
        public void UpdateAutoLinkScreen(string symbol)
        {
        }

        #endregion


        #region " CustomIGrid "

        /// <summary>
        /// Gives callers outside the screen access to the grid.
        /// </summary>
        public CustomGrid GetGrid()
        {
            return customGrid;
        }
        #endregion

        #region " Events "
        /// <summary>
        /// Must run on the UI thread; LoadHistoricalData reaches it through BeginInvoke.
        /// </summary>
        private void HideLoadingImage()
        {
            loadingPanel.HideLoadingImage();
        }

        /// <summary>
        /// Colors each cell as it is painted. It starts from the default column colors; then, when
        /// AvailableColumnsService knows the column key, it uses that column's theme color set,
        /// alternating between odd and even rows. A cell whose AuxValue is the marker string keeps
        /// its own colors, and a column the service does not know keeps the defaults.
        /// </summary>
        private void CustomIGrid_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {

            try
            {
                iGrid grid = this.customGrid;

                EvteRio.Windows.iGridLib.Collections.iGCell cell = grid.Cells[e.RowIndex, e.ColIndex];

                // If the cell is a Tr20 save cell, don't change the colors
                if (cell.AuxValue != null && cell.AuxValue is string && ConversionUtils.ToString(cell.AuxValue) == "tr20_save_cell")
                {
                    return;
                }

                int _rowIndex = e.RowIndex;

                e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
                e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;


                clsMarketWatchColumnColor lColumnColorInfo = null;

                AvailableColumnInfo lACI = AvailableColumnsService.Instance.GetColumnInfo(cell.ColKey, true);

                if (lACI == null)
                {
                    return;
                }

                ColumnColor lCustomColor = lACI.ThemeColor;

                // A ThemeColor other than these four cases leaves lColumnColorInfo null, so the
                // default colors set above remain.
                switch (lCustomColor)
                {
                    case ColumnColor.DefaultColor:
                        lColumnColorInfo = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                        break;
                    case ColumnColor.UpColor:
                        lColumnColorInfo = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                        break;
                    case ColumnColor.DownColor:
                        lColumnColorInfo = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                        break;
                    case ColumnColor.PriceColor:
                        lColumnColorInfo = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                        break;
                }

                if (lColumnColorInfo != null)
                {
                    e.BackColor = (_rowIndex % 2 != 0 ? lColumnColorInfo.Odd_BackColor : lColumnColorInfo.Even_BackColor);
                    e.ForeColor = (_rowIndex % 2 != 0 ? lColumnColorInfo.Odd_ForeColor : lColumnColorInfo.Even_ForeColor);

                    string lColumnKey = cell.ColKey;

                    // For these keys only, a numeric value above zero uses the up color and a
                    // value below zero uses the down color; zero or non-numeric text keeps the
                    // column's fore color.
                    switch (lColumnKey)
                    {
                        case "cPriceChange":
                        case "marginvalue":
                        case "cHideMargin":
                        case "cExitPosition":
                        case "cCurrentPNL":
                            string lCellValue = ConversionUtils.ToString(cell.Value);

                            if (ConversionUtils.IsNumeric(lCellValue))
                            {
                                double lValue = ConversionUtils.ToDouble(lCellValue);

                                if (lValue > 0)
                                {
                                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                                }
                                else if (lValue < 0)
                                {
                                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                                }
                            }
                            break;
                    }
                }


            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Resizing the grid recomputes the widths, and DoResize itself returns at once when auto
        /// fill is off.
        /// </summary>
        private void CustomIGrid1_Resize(object sender, EventArgs e)
            {

            this.DoResize();
        }

        /// <summary>
        /// Double-clicking a divider or dragging a column width turns auto fill off, so the next
        /// resize does not undo the user's width; the auto-fill context menu item turns it back on.
        /// </summary>
        private void CustomIGrid1_ColDividerDoubleClick(object sender, iGColDividerDoubleClickEventArgs e)
        {

            this._Properties.ColumnsAutoFill = false;
        }

        private void CustomIGrid1_ColWidthChanging(object sender, iGColWidthEventArgs e)
        {
            this._Properties.ColumnsAutoFill = false;
        }

        /// <summary>
        /// The Up and Down arrow keys move the current row, so the new row is reported when the key
        /// is released.
        /// </summary>
        private void IGrid1_KeyUp(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                this.ChangedRow();
            }
        }

        /// <summary>
        /// Only left clicks where Cells.FromPoint finds a cell report a row; other clicks are
        /// ignored.
        /// </summary>
        private void IGrid1_MouseDown(object sender, MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Left)
            {

                if (this.customGrid.Cells.FromPoint(e.X, e.Y) != null)
                {
                    this.ChangedRow();
                }
            }
        }

        /// <summary>
        /// Reports the selected row's key, which is the date as yyyy-MM-dd, to RowChanged. The
        /// first selected row is preferred; under cell selection, the row key of the first selected
        /// cell is used. With no selection or an empty key, nothing is raised.
        /// </summary>
        private void ChangedRow()
        {
            try
            {

                string lDate;

                if (this.customGrid.SelectedRows.Count > 0)
                {
                    lDate = this.customGrid.SelectedRows[0].Key;
                }
                else if (this.customGrid.SelectedCells.Count > 0)
                {
                    lDate = this.customGrid.SelectedCells[0].RowKey;
                }
                else
                {
                    return;
                }

                if (string.IsNullOrEmpty(lDate))
                {
                    return;
                }



                if (this._RowChanged != null)
                {
                    this._RowChanged(lDate);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Clears the selection, then selects and scrolls to the row for an OLE Automation date; a
        /// date with no row leaves the selection as it was. The yyyy-MM-dd key drops the time of
        /// day, and this path does not raise RowChanged, so a caller that reacts to RowChanged is
        /// not called back.
        /// </summary>
        public void SetRowSelectedAtDate(double dDate)
        {
            try
            {
                string lDate = ConversionUtils.ToString(ConversionUtils.ParseOADate(dDate), "yyyy-MM-dd");
                if (this.customGrid.Rows.KeyExists(lDate))
                {
                    this.customGrid.PerformAction(EvteRio.Windows.iGridLib.iGActions.ClearSelection);
                    this.customGrid.CurRow = this.customGrid.Rows[lDate];
                    this.customGrid.CurRow.Selected = true;
                    this.customGrid.CurRow.EnsureVisible();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region " Custom Controls "

        /// <summary>
        /// A watchlist selected from outside does not change this screen.
        /// </summary>
        public void SelectWatchlist(string watchlistID)
        {
        }

        #endregion


        #region " Context Menu "

        private ContextMenuSymbolControl contextMenuSymbol = null;

        private FlatContextMenuSubItem columnsAutoFillMenuItem = null;
        private FlatContextMenuSubItem propertiesMenuItem = null;

        /// <summary>
        /// Builds the grid's context menu: the export items, the column auto-fill item and, after a
        /// separator, the shared back-testing settings item.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            try
            {
                this.contextMenuSymbol = new ContextMenuSymbolControl(175, this);
                this.customGrid.ContextMenuStrip = this.contextMenuSymbol;

                //'menu export parameters
                this.contextMenuSymbol.AddItem_ExportTo(false, true);


                this.columnsAutoFillMenuItem = contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("تلقائي واسع", 67), Main.CurrentTheme.ColumnAutoFill, null, new System.EventHandler(ContextMenuSymbol_ColumnsAutoFill_Click));

                contextMenuSymbol.AddSeparator();

                this.propertiesMenuItem = contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("خصائص", 4), Main.CurrentTheme.MarketWatch_ContextMenu_BackTestingPropertiesImage, null, new System.EventHandler(TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MBI_StrategyBackTesting_Settings));

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Turns auto fill back on and applies it at once, instead of waiting for the next resize.
        /// </summary>
        private void ContextMenuSymbol_ColumnsAutoFill_Click(object sender, EventArgs e)

        {
            try
            {
                this._Properties.ColumnsAutoFill = true;

                this.DoResize();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion
        #region "Print "


        public void PrintScreen()

        {
            PrintWindow();
        }

        public void PrintPreviewScreen()
        {
            PrintPreviewWindow();

        }
        private EvteRio.Windows.iGridLib.Printing.iGPrintManager printManager;

        /// <summary>
        /// PrintingStyle is set on each call before printing, and the same print manager serves
        /// both print and preview.
        /// </summary>
        public override void PrintWindow()
        {
            try
            {
                this.printManager.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.PrinterAndExport;

                this.printManager.Print(this.customGrid);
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
                this.printManager.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.PrinterAndExport;
                this.printManager.PrintPreview(this.customGrid);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

        }


        #endregion

        /// <summary>
        /// Reset reloads the report from scratch through LoadReport, which raises
        /// LoadReportRequested again.
        /// </summary>
        public void Reset()
        {
            this.LoadReport();
        }

        public void OnMarketOpenReset(string marketAbrv)
        {
        }

        public void NotesUpdated(string symbol)
        {
        }

        /// <summary>
        /// This screen has no active symbol, so the symbol and price queries below return null.
        /// </summary>
        public string GetActiveSymbol()
        {
            return null;
        }

        /// <summary>
        /// Returns a one-element list whose only element is the value of GetCompanySymbol, which is
        /// null here.
        /// </summary>
        public System.Collections.Generic.List<string> GetSelectedSymbols()
        {
            return new System.Collections.Generic.List<string> { GetCompanySymbol() };
        }

        public string GetCompanySymbol()
        {
            return null;
        }

        public string GetWatchListID()
        {
            return this.WatchListId;
        }

        public TickerChartDocking.Docking.AutoLinkColor GetAutoLinkColor()
        {
            return AutoLinkColor.None;
        }

        public string GetCompanyPrice()
        {
            return null;
        }

        #region " Dispose "

        /// <summary>
        /// Disposes the component container when disposing explicitly; the base class then disposes
        /// the controls in Controls.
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
        #endregion

        #region " Component Designer generated code "

        /// <summary>
        /// Creates the component container and sets font-based scaling and the default caption; all
        /// controls are built in InitDesigner instead.
        /// </summary>
        private void InitializeComponent()
        {
            
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "StrategyBackTestingHistoricalData";
        }

        private CustomGrid customGrid;

        private CustomLoadingPanel loadingPanel;

        #endregion

        /// <summary>
        /// The latest request queued by LoadReport; each load replaces it with a new object under
        /// the same key.
        /// </summary>
        private clsRequestInfo requestInfo;
    }
}
