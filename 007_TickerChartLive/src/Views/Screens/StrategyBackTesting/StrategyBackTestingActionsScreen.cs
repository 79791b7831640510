/*
 * Shows the trades produced by a strategy back-test in a grid and hands the same trades to
 * listeners that draw them on a chart. LoadReport clears the grid, raises LoadReportRequested and
 * queues LoadHistoricalData on the shared async worker. That method fetches the actions for the
 * current Symbol, SelectedStrategyIdentifier, Interval and Period, then passes the list back with
 * BeginInvoke so OnPublishBulkRealTimeData can fill rows, raise LoadActionsOnChart and hide the
 * loading panel. Rows are keyed by entry time, and cell colours are worked out at paint time from
 * the column's theme colour, the row parity, the stop tag and the sign of the profit. Column
 * widths follow an auto-fill rule until the user resizes a column by hand, and that flag and the
 * grid layout persist through the Properties object.
 */
using Common;
using Common.AsyncWorker;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Menu.ContextMenu;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ControlPaint;
using EvteRio.Windows.iGridLib.Printing;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.ApplicationProperties;
using System.Drawing.Drawing2D;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Watchlist;
using ObtaRia;
using TickerChartDocking.Docking;
using TickerChartLive_Properties;
using FormatsService = Common.FormattingValuesUtilsForLive;

namespace TickerChartLive.Views.Screens.StrategyBackTesting
{
    /// <summary>
    /// Docked screen that also implements IScreen and IContextMenuInfo. Many of the IScreen members
    /// near the end are stubs, because this screen is not tied to a symbol or watchlist.
    /// </summary>
    public class StrategyBackTestingActionsScreen : TCDockContent, IScreen, IContextMenuInfo
    {
        /// <summary>
        /// Raised on the UI thread after a report load has filled the grid. It carries the strategy
        /// identifier, symbol, interval, period and the exact list that was just shown, so a chart
        /// can plot the same trades.
        /// </summary>
        public delegate void StrategyBackTesting_Actions_LoadActionsOnChartEventHandler(string strategyId, string symbol, string interval, TickerChartLive_Properties.EnumPeriods period, List<cls_StrategyAction_Info> actions);
        public event StrategyBackTesting_Actions_LoadActionsOnChartEventHandler? LoadActionsOnChart;

        /// <summary>
        /// Raised synchronously inside LoadReport, after the grid rows are cleared and before the
        /// background request is queued.
        /// </summary>
        public delegate void StrategyBackTesting_Actions_LoadReportRequestedEventHandler();
        public event StrategyBackTesting_Actions_LoadReportRequestedEventHandler? LoadReportRequested;

        /// <summary>
        /// Signature used to pass the fetched list through BeginInvoke to
        /// OnPublishBulkRealTimeData.
        /// </summary>
        private delegate void WorkCompletedDelegate(List<cls_StrategyAction_Info> listUpdates);

        /// <summary>
        /// Request parameters that LoadHistoricalData reads; set them through Symbol, Interval,
        /// Period and SelectedStrategyIdentifier before calling LoadReport.
        /// </summary>
        private string SpecificSymbol;
        private string SpecificInterval;
        private TickerChartLive_Properties.EnumPeriods SpecificPeriod;
        private string mSelectedStrategyIdentifier;

        /// <summary>
        /// Per-window settings. They are created from defaults in the constructor and replaced by
        /// SetProperties, and DoResize reads their ColumnsAutoFill flag.
        /// </summary>
        public clsBackTesting_Screen_Actions_Properties _Properties;
        /// <summary>
        /// Bridges the grid's layout and the IGridLayout value stored in _Properties. It is created
        /// after InitGrid, so it wraps the final set of columns.
        /// </summary>
        private GridLayoutInfo _GridLayoutInfo;

        internal CustomGrid CustomIGrid;
        internal CustomLoadingPanel CustomLoadingPanel1;
        /// <summary>
        /// Holds the last request handed to the async worker.
        /// </summary>
        private clsRequestInfo mRequestInfo;
        private ContextMenuSymbolControl mContextMenuSymbol;
        private IContainer components;

        public override ScreenType Type => ScreenType.StrategyBackTestingActions;


        public override Size DefaultSize => new Size(1020, 750);

        public override string GetWatchlistID()
        {
            return null;
        }

        /// <summary>
        /// The screen's own features are available only when back-testing is authorized for the
        /// user and the count of open screens of this type is still within its limit.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.StrategyBackTesting))
                    return false;
                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                    return false;

                return true;
            }
        }

        public string Symbol
        {
            get { return SpecificSymbol; }
            set { SpecificSymbol = value; }
        }

        /// <summary>
        /// Type name plus window GUID, so each saved docking entry maps back to one window
        /// instance.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType().ToString() + "-" + WindowGUID;
        }

        /// <summary>
        /// Uses the custom title when there is one; a null or empty custom title falls back to the
        /// translated default title.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            var titleInfo = new WindowTitleInfo();

            titleInfo.Title = new WindowTitleTextItem(CustomTitle);

            if (string.IsNullOrEmpty(titleInfo.Title.Text))
                titleInfo.Title = new WindowTitleTextItem(GetWindowTitle());

            return titleInfo;
        }

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("Trading Strategies Back-Testing Actions", 0);
        }

        public string Interval
        {
            get { return SpecificInterval; }
            set { SpecificInterval = value; }
        }

        public EnumPeriods Period
        {
            get { return SpecificPeriod; }
            set { SpecificPeriod = value; }
        }

        public string SelectedStrategyIdentifier
        {
            get { return mSelectedStrategyIdentifier; }
            set { mSelectedStrategyIdentifier = value; }
        }

        /// <summary>
        /// Reading fills the shared _Properties instance with current state and returns it. Writing
        /// casts to clsBackTesting_Screen_Actions_Properties, so any other clsProperties subtype
        /// throws InvalidCastException here.
        /// </summary>
        public clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((clsBackTesting_Screen_Actions_Properties)value); }
        }

        /// <summary>
        /// Returns the stored object itself after writing the window GUID, the tab properties and
        /// the current grid layout into it. If a step throws, the exception is logged and the
        /// partly updated object is still returned.
        /// </summary>
        private clsBackTesting_Screen_Actions_Properties GetProperties()
        {
            try
            {
                _Properties.WindowGUID = this.WindowGUID;

                GetTabProperties(_Properties);

                _Properties.IGridLayout = _GridLayoutInfo.Layout;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return _Properties;
        }

        /// <summary>
        /// Recolours the incoming properties when the saved screen theme differs from the current
        /// theme. It then adopts them, applies the tab settings and restores the stored grid layout
        /// onto the columns built by InitGrid.
        /// </summary>
        private void SetProperties(clsBackTesting_Screen_Actions_Properties lProperties)
        {
            try
            {
                if (ApplicationStateService.Instance.ApplicationProperties.ScreenTheme != ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme)
                    lProperties.SetThemeColors();

                _Properties = lProperties;

                SetTabProperties(_Properties);

                _GridLayoutInfo.Layout = _Properties.IGridLayout;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The order of steps matters. InitDesigner must create the grid before InitGrid adds
        /// columns, GridLayoutInfo must wrap the grid after its columns exist, and DoResize needs
        /// _Properties read first. Any exception is logged and leaves a partly built screen.
        /// </summary>
        public StrategyBackTestingActionsScreen()
        {
            try
            {
                InitializeComponent();

                _Properties = (clsBackTesting_Screen_Actions_Properties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsBackTesting_Screen_Actions_Properties));

                InitDesigner();

                this.DockAreas = DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;
                this.ShowIcon = false;
                this.ShowInTaskbar = false;

                SetControlsDirection();

                InitGrid();

                _GridLayoutInfo = new GridLayoutInfo(CustomIGrid);
                BuildContextMenuSymbol();
                DoResize();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Shared by PrintWindow and PrintPreviewWindow, which both set the one-column style before
        /// each use.
        /// </summary>
        private iGPrintManager m_iGPrintManager = new();

        /// <summary>
        /// Builds the loading panel and grid in code and wires the grid's formatting, divider
        /// double-click, resize and column-width events. The settings are applied between BeginInit
        /// and EndInit and inside SuspendLayout, so layout runs once at the end.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                CustomLoadingPanel1 = new CustomLoadingPanel();
                CustomIGrid = new CustomGrid();
                CustomIGrid.CellDynamicFormatting += CustomIGrid_CellDynamicFormatting;
                CustomIGrid.ColDividerDoubleClick += CustomIGrid1_ColDividerDoubleClick;
                CustomIGrid.Resize += CustomIGrid1_Resize;
                CustomIGrid.ColWidthChanging += CustomIGrid1_ColWidthChanging;

                ((ISupportInitialize)CustomIGrid).BeginInit();
                SuspendLayout();

                // 
                // CustomLoadingPanel1
                // 
                CustomLoadingPanel1.Location = new Point(0, 0);
                CustomLoadingPanel1.Dock = DockStyle.Fill;
                // 
                // CustomIGrid
                // 
                CustomIGrid.Dock = DockStyle.Fill;
                CustomIGrid.GridLines.ExtendMode = iGGridLinesMode.None;
                CustomIGrid.Header.Appearance = iGControlPaintAppearance.ThemedBackground;
                CustomIGrid.Header.DrawSystem = false;
                CustomIGrid.Header.Height = 15;
                CustomIGrid.HotTracking = false;
                CustomIGrid.LayoutObject.Flags = iGLayoutFlags.FocusVisibleAsSelected | iGLayoutFlags.CustomDrawRowNewFast | iGLayoutFlags.CustomDrawCellReplace;
                CustomIGrid.Location = new Point(0, 29);
                CustomIGrid.Name = "CustomIGrid";
                CustomIGrid.PageCapacity = 300;
                CustomIGrid.RowHeader.Appearance = iGControlPaintAppearance.ThemedBackground;
                CustomIGrid.RowHeader.DrawSystem = false;
                CustomIGrid.RowHeader.Visible = true;
                CustomIGrid.RowHeader.Width = 19;
                CustomIGrid.ScrollBarSettings.Appearance = iGControlPaintAppearance.ThemedBackground;
                CustomIGrid.ScrollBarSettings.UseXPStyles = false;
                CustomIGrid.SelectionMode = iGSelectionMode.MultiExtended;
                CustomIGrid.ShowHorizontalGridlines = true;
                CustomIGrid.ShowVerticalGridlines = true;
                CustomIGrid.SingleClickEdit = true;
                CustomIGrid.Size = new Size(base.ClientSize.Width, base.Height - 75);
                CustomIGrid.TabIndex = 4;
                CustomIGrid.TreeCol = null;

                CustomIGrid.ShowHLastRowLine = true;
                CustomIGrid.HorizontalLastRowColor = Main.CurrentTheme.Grid_Gridlines_Horizontal_Color;

                ((ISupportInitialize)CustomIGrid).EndInit();

                BackColor = Main.CurrentTheme.ChildForm_BackColor;
                // Both controls fill the client area. The loading panel is added first, so it sits
                // in front of the grid in the z-order.
                Controls.Add(CustomLoadingPanel1);
                Controls.Add(CustomIGrid);

                ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Mirrors the whole form right-to-left when the application runs in Arabic.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                    this.RightToLeft = RightToLeft.Yes;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the columns from the available-column list for this screen. Rows and columns
        /// are cleared first, so any loaded actions are dropped. A second header row is turned on
        /// to hold group captions over runs of columns.
        /// </summary>
        public void InitGrid()
        {
            try
            {
                CustomIGrid.Rows.Clear();
                CustomIGrid.Cols.Clear();

                CustomIGrid.RowHeader.Visible = false;
                CustomIGrid.Header.Rows.Count = 2;
                CustomIGrid.Header.Rows[1].Visible = true;

                var presetColumns = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.StrategyBackTestingActions, AvailableColumnCategory.None);
                for (int i = 0; i < presetColumns.Length; i++)
                {
                    AvailableColumnInfo cInfo = presetColumns[i];

                    // Columns cannot be moved and have a minimum width of 60 pixels. That minimum
                    // is raised to 120 for Time and to 90 for the Stop, Price and Lot keys.
                    iGCol tmpIGCol = CustomIGrid.AddDefaultColumn(cInfo.Name, cInfo.Caption, cInfo.Width, cInfo.NeedNumbersFont, false, false);
                    tmpIGCol.AllowMoving = false;

                    tmpIGCol.MinWidth = 60;
                    if (tmpIGCol.Key == "Time")
                    {
                        tmpIGCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                        tmpIGCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
                        tmpIGCol.MinWidth = 120;
                    }
                    else if (tmpIGCol.Key == "Stop" || tmpIGCol.Key == "Price" || tmpIGCol.Key == "Lot")
                        tmpIGCol.MinWidth = 90;
                }

                // Group captions sit in header row 1 at column indexes 0, 4, 9 and 14, so they
                // rely on the preset column order. Trade spans four columns, Entry and Exit span
                // five each, and P & L keeps its default span.
                CustomIGrid.Header.Cells[1, 0].Value = TcTextTranslation.ArabizingFormText("Trade", 10);
                CustomIGrid.Header.Cells[1, 0].TextAlign = iGContentAlignment.MiddleLeft;
                CustomIGrid.Header.Cells[1, 4].Value = TcTextTranslation.ArabizingFormText("Entry", 11);
                CustomIGrid.Header.Cells[1, 4].TextAlign = iGContentAlignment.MiddleLeft;
                CustomIGrid.Header.Cells[1, 9].Value = TcTextTranslation.ArabizingFormText("Exit", 12);
                CustomIGrid.Header.Cells[1, 9].TextAlign = iGContentAlignment.MiddleLeft;
                CustomIGrid.Header.Cells[1, 14].Value = TcTextTranslation.ArabizingFormText("P & L", 13);
                CustomIGrid.Header.Cells[1, 14].TextAlign = iGContentAlignment.MiddleLeft;

                CustomIGrid.Header.Cells[1, 0].SpanCols = 4;
                CustomIGrid.Header.Cells[1, 4].SpanCols = 5;
                CustomIGrid.Header.Cells[1, 9].SpanCols = 5;

                // CustomDrawColHdrBackground
                CustomIGrid.CustomDrawColHdrBackground += CustomIGrid_CustomDrawColHdrBackground;

                // Gridline and selection colours come from the application-wide grid colour
                // settings.
                CustomIGrid.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
                CustomIGrid.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
                CustomIGrid.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
                CustomIGrid.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
                CustomIGrid.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
                CustomIGrid.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
                CustomIGrid.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
                CustomIGrid.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Paints a border and a semi-transparent vertical gradient behind each column header.
        /// Price columns use the price colour pair, profit columns the up pair, lot columns the
        /// down pair, and every other key the default pair. Both gradient ends use alpha 140 of
        /// 255. The fill is inset by one pixel, so the border drawn first stays visible.
        /// </summary>
        private void CustomIGrid_CustomDrawColHdrBackground(object sender, iGCustomDrawColHdrEventArgs e)
        {
            var igCol = CustomIGrid.Cols[e.ColIndex];

            Color color_Start = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
            Color color_End = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2;

            switch (igCol.Key)
            {
                case "Stop_Price":
                case "Exit_Price":
                case "Entry_Price":
                    color_Start = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1;
                    color_End = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2;
                    break;
                case "Profit":
                case "ProfitPct":
                    color_Start = ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1;
                    color_End = ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2;
                    break;
                case "Stop_Lot":
                case "Exit_Lot":
                case "Entry_Lot":
                    color_Start = ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1;
                    color_End = ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2;
                    break;
            }

            using (Pen pen = new Pen(Main.CurrentTheme.Grid_Header_BorderColor))
            {
                e.Graphics.DrawRectangle(pen, new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1));
            }

            using (LinearGradientBrush lgb = new LinearGradientBrush(new Point(0, e.Bounds.Top + 1), new Point(0, e.Bounds.Bottom - 1), Color.FromArgb(140, color_Start), Color.FromArgb(140, color_End)))
                e.Graphics.FillRectangle(lgb, new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width - 1, e.Bounds.Height - 1));
        }

        /// <summary>
        /// Clears the rows but keeps the columns, then reapplies the auto-fill widths, because the
        /// row count changes whether the vertical scroll bar shows.
        /// </summary>
        public void EmptyScreen()
        {
            CustomIGrid.Rows.Clear();
            DoResize();
        }

        /// <summary>
        /// Starts an asynchronous reload. The request id is the window GUID plus "_Report", so each
        /// window uses its own key. The loading panel shown here is hidden by
        /// OnPublishBulkRealTimeData, or by the catch block in LoadHistoricalData when the fetch
        /// fails.
        /// </summary>
        public void LoadReport()
        {
            try
            {
                EmptyScreen();

                if (LoadReportRequested != null)
                    LoadReportRequested();

                string requestId = this.WindowGUID + "_Report";
                mRequestInfo = new clsRequestInfo(requestId);
                mRequestInfo.MethodName = LoadHistoricalData;
                mRequestInfo.Parameters = new object[] { this };

                AsyncWorker.GetInstance.AddRequest(requestId, mRequestInfo);

                CustomLoadingPanel1.ShowLoadingImage();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Worker-side half of LoadReport. The parameters array is never read; the request values
        /// come from the screen's properties. With no strategy selected the list stays empty, so
        /// the grid stays empty and listeners still receive an empty list. Results are passed back
        /// with BeginInvoke only when the window handle exists. Without a handle nothing is
        /// published and the loading panel is not hidden here.
        /// </summary>
        public void LoadHistoricalData(object[] parameters)
        {
            List<cls_StrategyAction_Info> listActions = new List<cls_StrategyAction_Info>();
            try
            {
                if (!string.IsNullOrEmpty(SelectedStrategyIdentifier))
                    listActions = cls_StrategyBackTesting_Operation.Instance.GetActionsFromServer(Symbol, SelectedStrategyIdentifier, Interval, Period);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);

                // On failure the hide is queued here. The finally block still queues publishing of
                // the list, which is the empty list created above because the assignment never
                // completed.
                if (IsHandleCreated)
                    BeginInvoke((MethodInvoker)HideLoadingImage);
            }
            finally
            {
                if (IsHandleCreated)
                    BeginInvoke(new WorkCompletedDelegate(OnPublishBulkRealTimeData), listActions);
            }
        }

        /// <summary>
        /// Runs on the UI thread. The grid is filled before LoadActionsOnChart is raised, and the
        /// loading panel is hidden in finally even if either step throws.
        /// </summary>
        private void OnPublishBulkRealTimeData(List<cls_StrategyAction_Info> listUpdates)
        {
            try
            {
                PublishBulkRealTimeData(listUpdates);

                if (LoadActionsOnChart != null)
                    LoadActionsOnChart(SelectedStrategyIdentifier, Symbol, Interval, Period, listUpdates);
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

        /// <summary>
        /// Adds or updates one row per action, keyed by EntryTime in the format
        /// yyyy_MM_dd_HH:mm:ss. Two actions with the same entry time to the second share a row, and
        /// the later one overwrites the earlier one's cells. Existing rows are never removed here,
        /// so callers clear first when they want a fresh list. Each cell is written only when its
        /// column exists.
        /// </summary>
        private void PublishBulkRealTimeData(List<cls_StrategyAction_Info> listUpdates)
        {
            try
            {
                foreach (cls_StrategyAction_Info strategyAction in listUpdates)
                {
                    if (!CustomIGrid.Rows.KeyExists(ConversionUtils.ToString(strategyAction.EntryTime, "yyyy_MM_dd_HH:mm:ss")))
                        CustomIGrid.Rows.Add().Key = ConversionUtils.ToString(strategyAction.EntryTime, "yyyy_MM_dd_HH:mm:ss");

                    // For example, an entry at 14:05:30 gets a key ending in _14:05:30, and a
                    // second action at that same second lands on this same row.
                    iGRow strategyActionRow = CustomIGrid.Rows[ConversionUtils.ToString(strategyAction.EntryTime, "yyyy_MM_dd_HH:mm:ss")];

                    // Values are formatted with the general index symbol of the default
                    // watchlist's market. This lookup is repeated for every action, although
                    // nothing in it depends on the action.
                    string defWatchListID = WatchlistsService.Instance.GetDefaultWatchlistID();
                    string symbolGeneralIndex = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(defWatchListID);

                    if (CustomIGrid.Cols.KeyExists("StartingCapital"))
                        strategyActionRow.Cells["StartingCapital"].Value = FormatsService.Instance.FormatField("Value", ConversionUtils.ToString(strategyAction.StartingCapital), symbolGeneralIndex);
                    if (CustomIGrid.Cols.KeyExists("EndingCapital"))
                        strategyActionRow.Cells["EndingCapital"].Value = FormatsService.Instance.FormatField("Value", ConversionUtils.ToString(strategyAction.EndingCapital), symbolGeneralIndex);
                    if (CustomIGrid.Cols.KeyExists("Profit"))
                        strategyActionRow.Cells["Profit"].Value = FormatsService.Instance.FormatField("Value", ConversionUtils.ToString(strategyAction.Profit), symbolGeneralIndex);

                    if (CustomIGrid.Cols.KeyExists("ProfitPct"))
                        strategyActionRow.Cells["ProfitPct"].Value = FormatsService.Instance.FormatField("Percent", ConversionUtils.ToString(strategyAction.ProfitPct), symbolGeneralIndex);

                    //////////// Entry ////////////////
                    if (CustomIGrid.Cols.KeyExists("Entry_Time"))
                        strategyActionRow.Cells["Entry_Time"].Value = FormatsService.Instance.FormatField("Time", ConversionUtils.ToString(strategyAction.EntryTime.Date, "yyyy/MM/dd"), symbolGeneralIndex);
                    if (CustomIGrid.Cols.KeyExists("Entry_Price"))
                        strategyActionRow.Cells["Entry_Price"].Value = FormatsService.Instance.FormatField("Price", ConversionUtils.ToString(strategyAction.EntryPrice), symbolGeneralIndex);
                    if (CustomIGrid.Cols.KeyExists("Entry_Lot"))
                        strategyActionRow.Cells["Entry_Lot"].Value = FormatsService.Instance.FormatField("Volume", ConversionUtils.ToString(strategyAction.EntryVolume), symbolGeneralIndex);
                    if (CustomIGrid.Cols.KeyExists("Entry_Amount"))
                        strategyActionRow.Cells["Entry_Amount"].Value = FormatsService.Instance.FormatField("Amount", ConversionUtils.ToString(strategyAction.EntryAmount), symbolGeneralIndex);
                    if (CustomIGrid.Cols.KeyExists("Entry_Commission"))
                        strategyActionRow.Cells["Entry_Commission"].Value = FormatsService.Instance.FormatField("Value", ConversionUtils.ToString(strategyAction.EntryCommission), symbolGeneralIndex);

                    //////////// Exit ////////////////
                    if (CustomIGrid.Cols.KeyExists("Exit_Time"))
                        strategyActionRow.Cells["Exit_Time"].Value = FormatsService.Instance.FormatField("Time", ConversionUtils.ToString(strategyAction.ExitTime.Date, "yyyy/MM/dd"), symbolGeneralIndex);
                    if (CustomIGrid.Cols.KeyExists("Exit_Price"))
                        strategyActionRow.Cells["Exit_Price"].Value = FormatsService.Instance.FormatField("Price", ConversionUtils.ToString(strategyAction.ExitPrice), symbolGeneralIndex);
                    if (CustomIGrid.Cols.KeyExists("Exit_Lot"))
                        strategyActionRow.Cells["Exit_Lot"].Value = FormatsService.Instance.FormatField("Volume", ConversionUtils.ToString(strategyAction.ExitVolume), symbolGeneralIndex);
                    if (CustomIGrid.Cols.KeyExists("Exit_Amount"))
                        strategyActionRow.Cells["Exit_Amount"].Value = FormatsService.Instance.FormatField("Amount", ConversionUtils.ToString(strategyAction.ExitAmount), symbolGeneralIndex);
                    if (CustomIGrid.Cols.KeyExists("Exit_Commission"))
                        strategyActionRow.Cells["Exit_Commission"].Value = FormatsService.Instance.FormatField("Value", ConversionUtils.ToString(strategyAction.ExitCommission), symbolGeneralIndex);

                    //////////// Stop ////////////////
                    if (CustomIGrid.Cols.KeyExists("Stop_Price"))
                    {
                        // The formatted stop value is stored in the row's Tag and shown as a
                        // translated reason. A non-empty Tag is what makes
                        // CustomIGrid_CellDynamicFormatting paint the Stop_Price cell with the
                        // stop colours.
                        string exitStop = FormatsService.Instance.FormatField("Index", strategyAction.ExitStop, symbolGeneralIndex);
                        strategyActionRow.Cells["Stop_Price"].Value = cls_StrategyBackTesting_Operation.Instance.GetActionStopTranslatedReason(exitStop);
                        strategyActionRow.Tag = exitStop;
                    }
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // Widths are recomputed even after a failure, because the new rows may have made
                // the vertical scroll bar appear.
                DoResize();
            }

        }

        /// <summary>
        /// Fills the grid from a list supplied by the caller. It does not clear existing rows, show
        /// the loading panel or raise LoadActionsOnChart.
        /// </summary>
        public void SetActions(List<cls_StrategyAction_Info> listUpdates)
        {
            PublishBulkRealTimeData(listUpdates);
        }

        private void HideLoadingImage()
        {
            CustomLoadingPanel1.HideLoadingImage();
        }

        /// <summary>
        /// Applies only while ColumnsAutoFill is on and at least one column exists. The unit sz is
        /// one ninth of the screen's Width, less the vertical scroll bar when it shows. Stop_Price
        /// and Entry_Lot get three quarters of sz and other columns get half. A column keyed Time
        /// takes whatever width the columns before it have not used. Example: Width 909 with a
        /// 9-pixel scroll bar gives 900 and sz 100, so those two columns get 75 and the rest 50.
        /// </summary>
        public void DoResize()
        {
            try
            {
                if (_Properties != null && _Properties.ColumnsAutoFill)
                {
                    if (CustomIGrid.Cols.Count < 1)
                        return;

                    int gridWidth = Width;
                    if (CustomIGrid.VScrollBar.Visible)
                        gridWidth -= CustomIGrid.VScrollBar.Width;

                    int sz = (int)Math.Floor((decimal)gridWidth / 9);
                    int remainWidth = gridWidth;

                    foreach (iGCol col in CustomIGrid.Cols)
                    {
                        switch (col.Key)
                        {
                            case "Time":
                                col.Width = remainWidth;
                                break;
                            case "Stop_Price":
                            case "Entry_Lot":
                                col.Width = (int)(sz * 0.75);
                                remainWidth -= col.Width;
                                break;
                            default:
                                col.Width = (int)(sz * 0.5);
                                remainWidth -= col.Width;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Chooses colours for each cell as it is painted, rather than storing them. Cells whose
        /// AuxValue is the string Up_COLUMN keep their own colours. Otherwise the default colours
        /// apply first, then the column's theme colour pair alternated by row parity, then the stop
        /// highlight, then an up or down font colour for positive or negative profit.
        /// </summary>
        private void CustomIGrid_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                iGCell iCell = CustomIGrid.Cells[e.RowIndex, e.ColIndex];
                if (iCell.AuxValue != null && iCell.AuxValue is string && ConversionUtils.ToString(iCell.AuxValue) == "Up_COLUMN")
                    return;

                int rowIndex = e.RowIndex;
                e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
                e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

                // Apply the color for the columns that already has a fixed color
                clsMarketWatchColumnColor? colColor = null;
                // A column unknown to the available-columns service keeps the default colours set
                // just above.
                AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo(iCell.ColKey, true);
                if (columnInfo == null)
                    return;

                switch (columnInfo.ThemeColor)
                {
                    case ColumnColor.DefaultColor:
                        colColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                        break;
                    case ColumnColor.UpColor:
                        colColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                        break;
                    case ColumnColor.DownColor:
                        colColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                        break;
                    case ColumnColor.PriceColor:
                        colColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                        break;
                }
                // A theme colour outside the four handled cases also leaves the default colours.
                if (colColor == null)
                    return;

                // Odd row indexes use the Odd colours and even ones the Even colours. So row 0 is
                // even and row 1 is odd.
                e.BackColor = rowIndex % 2 != 0 ? colColor.Odd_BackColor : colColor.Even_BackColor;
                e.ForeColor = rowIndex % 2 != 0 ? colColor.Odd_ForeColor : colColor.Even_ForeColor;

                // Apply to the exit columns
                if (iCell.ColKey == "Stop_Price" && !string.IsNullOrEmpty(ConversionUtils.ToString(iCell.Row.Tag)))
                {
                    e.BackColor = Main.CurrentTheme.Strategy_BackTesting_Actions_Stops_BackColor;
                    e.ForeColor = Main.CurrentTheme.Strategy_BackTesting_Actions_Stops_FontColor;
                }

                // Apply to the profit columns
                if (iCell.ColKey == "Profit" || iCell.ColKey == "ProfitPct")
                {
                    string value = ConversionUtils.ToString(iCell.Value);
                    // A profit of zero, or a value that is not numeric, keeps the column's colour.
                    if (Common.ConversionUtils.IsNumeric(value))
                    {
                        var numValue = Common.ConversionUtils.ToDouble(value);

                        if (numValue > 0)
                            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                        else if (numValue < 0)
                            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Keeps the auto-fill widths in step with the grid's size.
        /// </summary>
        private void CustomIGrid1_Resize(object sender, EventArgs e)
        {
            DoResize();
        }

        /// <summary>
        /// Sizing a column by hand, either by double-clicking a divider or by dragging, turns
        /// auto-fill off so DoResize stops overwriting the user's widths. The Columns Auto Fill
        /// menu item turns it back on.
        /// </summary>
        private void CustomIGrid1_ColDividerDoubleClick(object sender, iGColDividerDoubleClickEventArgs e)
        {
            _Properties.ColumnsAutoFill = false;
        }

        private void CustomIGrid1_ColWidthChanging(object sender, iGColWidthEventArgs e)
        {
            _Properties.ColumnsAutoFill = false;
        }

        private FlatContextMenuSubItem mContextMenuSymbolColumnsAutoFill;
        private FlatContextMenuSubItem mContextMenuSymbolSettings;

        /// <summary>
        /// The context menu offers export, Columns Auto Fill and a settings entry handled by
        /// TcAppSharedMethods. Its item references are kept in the two fields above.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            try
            {
                mContextMenuSymbol = new ContextMenuSymbolControl(175, this);
                CustomIGrid.ContextMenuStrip = mContextMenuSymbol;

                mContextMenuSymbol.AddItem_ExportTo(false, true);

                mContextMenuSymbolColumnsAutoFill = mContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Columns Auto Fill", 67), Main.CurrentTheme.ColumnAutoFill, null, ContextMenuSymbol_ColumnsAutoFill_Click);
                mContextMenuSymbol.AddSeparator();
                mContextMenuSymbolSettings = mContextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("Settings", 4), Main.CurrentTheme.MarketWatch_ContextMenu_BackTestingPropertiesImage, null, TcAppSharedMethods.MBI_StrategyBackTesting_Settings);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Turns auto-fill back on and applies it at once.
        /// </summary>
        private void ContextMenuSymbol_ColumnsAutoFill_Click(object sender, EventArgs e)
        {
            try
            {
                _Properties.ColumnsAutoFill = true;
                DoResize();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Prints the grid using the one-column printing style. PrintScreen routes here, and
        /// PrintPreviewScreen routes to PrintPreviewWindow below.
        /// </summary>
        public override void PrintWindow()
        {
            try
            {
                m_iGPrintManager.PrintingStyle = iGPrintingStyle.OneColumn;
                m_iGPrintManager.Print(CustomIGrid);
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
                m_iGPrintManager.PrintingStyle = iGPrintingStyle.OneColumn;
                m_iGPrintManager.PrintPreview(CustomIGrid);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void PrintScreen()
        {
            PrintWindow();
        }

        public void PrintPreviewScreen()
        {
            PrintPreviewWindow();
        }

        /// <summary>
        /// This screen does not follow auto-linked symbols. Linking, notes and market-open events
        /// are ignored, and the symbol, watchlist and selection queries below return null or
        /// AutoLinkColor.None.
        /// </summary>
        public void UpdateAutoLinkScreen(string symbol)
        {
            return;
        }

        /// <summary>
        /// Resetting reloads the whole report with the current parameters.
        /// </summary>
        public void Reset()
        {
            LoadReport();
        }

        public void OnMarketOpenReset(string marketAbrv)
        {
        }

        public void NotesUpdated(string symbol)
        {
            return;
        }

        public string GetActiveSymbol()
        {
            return null;
        }

        public string GetCompanySymbol()
        {
            return null;
        }

        public string GetWatchListID()
        {
            return null;
        }

        /// <summary>
        /// Returns the live grid instance, not a copy.
        /// </summary>
        public CustomGrid GetGrid()
        {
            return CustomIGrid;
        }

        public void SelectWatchlist(string watchlistID)
        {
            return;
        }

        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLinkColor.None;
        }

        public string GetCompanyPrice()
        {
            return null;
        }

        public List<string> GetSelectedSymbols()
        {
            return null;
        }

        /// <summary>
        /// Disposes the components container and then lets the base class dispose the form and its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container that Dispose releases. The grid and loading panel are
        /// built in InitDesigner instead.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "";
        }
    }

}
