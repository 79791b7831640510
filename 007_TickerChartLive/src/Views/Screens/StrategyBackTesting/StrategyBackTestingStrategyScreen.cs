/*
 * A dockable grid screen that runs a strategy back-test over a market watchlist or sector and
 * shows each strategy's results as one row, keyed by strategy id. LoadReport builds a request from
 * the screen's interval, period, watchlist and sector, plus the application-wide capital and
 * commission, and queues it on AsyncWorker. LoadHistoricalData then fetches the results into
 * lstStrategiesInfo and posts them with BeginInvoke to PublishBulkRealTimeData. That method
 * filters by the strategy watchlist, fills the rows, restores the selection and raises
 * StrategyChanged. The same cached list is published again without a new request when sorting
 * resets or an indicator changes. _Properties holds the shared state for columns, row height, row
 * mode, freezing and colors, and two context menus (header and rows) share the column-setting
 * items and drive alerts, strategy editing, watchlist membership and navigation to sibling panels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.AsyncWorker;
using Common.Market;
using Common.ServerLogger;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.Printing;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.DisableConfuserRenaming;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.BackTesting;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Dialogs;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
using ObtaRia;
using ServerLogger = Common.ServerLogger;
using TextTranslation = TickerChartLive.Services.TextTranslation;
using FieldFormatter = Common.FormattingValuesUtilsForLive;

namespace TickerChartLive.Views.Screens.StrategyBackTesting
{
    public partial class StrategyBackTestingStrategyScreen : TCDockContent, IStrategyBackTesting_Strategy, IScreen, IContextMenuInfo
    {

        /// <summary>
        /// Raised with the newly selected strategy id, or with null when the grid ends up empty,
        /// together with the screen's interval, period, market watchlist and sector. ChangedRow and
        /// PublishBulkRealTimeData raise it only when this instance is not a
        /// StrategyBackTestingStrategyBySymbolScreen, which reports through its own
        /// FireEventStrategyChanged instead.
        /// </summary>
        public delegate void StrategyBackTesting_Strategy_StrategyChangedEventHandler(string strategyID, string interval, EnumPeriods period, string watchlist, String sectorId);

        public event StrategyBackTesting_Strategy_StrategyChangedEventHandler StrategyChanged;

        public delegate void StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler();

        /// <summary>
        /// Raised by LoadReport before the grid is cleared and the new request is queued, so
        /// listeners learn that a fresh back-test load is starting.
        /// </summary>
        public event StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler StrategyLoadReportRequested;

        /// <summary>
        /// The four View in events below all carry the interval, the strategy watchlist id and the
        /// current row's strategy key, and differ only in which sibling panel the listener should
        /// open; each is raised from its own item under the row menu's View submenu.
        /// </summary>
        public delegate void ShowStrategiesPerformanceRequestedEventHandler(string interval, string strategyWatchlistID, string strategyId);

        public event ShowStrategiesPerformanceRequestedEventHandler ShowStrategiesPerformanceRequested;

        public delegate void ShowComanyPerformanceRequestedEventHandler(string interval, string strategyWatchlistID, string strategyId);

        public event ShowComanyPerformanceRequestedEventHandler ShowComanyPerformanceRequested;

        public delegate void ShowStrategyHistoryRequestedEventHandler(string interval, string strategyWatchlistID, string strategyId);

        public event ShowStrategyHistoryRequestedEventHandler ShowStrategyHistoryRequested;

        public delegate void ShowChartRequestedEventHandler(string interval, string strategyWatchlistID, string strategyId);

        public event ShowChartRequestedEventHandler ShowChartRequested;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Theme image drawn centred in an alerts-column cell whose value equals
        /// StringConstants.StarStringValue; assigned at the end of the constructor from the current
        /// theme.
        /// </summary>
        private Bitmap _bmpSelected;

        private Bitmap _BmpSelected
        {
            get { return _bmpSelected; }
            set { _bmpSelected = value; }
        }

        /// <summary>
        /// Theme image drawn centred in the alerts column header while that column has no sort
        /// position; also assigned at the end of the constructor.
        /// </summary>
        private Bitmap _bmpUnselected;

        private Bitmap _BmpUnselected
        {
            get { return _bmpUnselected; }
            set { _bmpUnselected = value; }
        }

        public override ScreenType Type
        {
            get { return ScreenType.StrategyBackTesting; }
        }

        public override System.Drawing.Size DefaultSize
        {
            // Initial size in pixels when the screen is opened; InitDesigner gives the grid the
            // same 1020 by 750 before docking makes it fill the screen.
            get { return new System.Drawing.Size(1020, 750); }
        }

        public override string GetWatchlistID()
        {
            return WatchListId;
        }

        /// <summary>
        /// Screen-specific features count as authorized only when the user holds the
        /// StrategyOrByMarket feature and the number of opened screens of this ScreenType has not
        /// passed the limit; either check failing returns false.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.StrategyBackTesting_Screens_StrategyOrByMarket))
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
        /// The persist key is the runtime type's full name, a comma and the window GUID, so each
        /// open window of this type gets a distinct key that still shows which screen class to
        /// recreate.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType() + "," + WindowGUID;
        }

        /// <summary>
        /// Prefers the user's CustomTitle; when that gives null or empty text, the translated
        /// default from GetWindowTitle is used.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            WindowTitleInfo titleInfo = new WindowTitleInfo();
            titleInfo.Title = new WindowTitleTextItem(CustomTitle);
            if (string.IsNullOrEmpty(titleInfo.Title.Text))
            {
                titleInfo.Title = new WindowTitleTextItem(GetWindowTitle());
            }

            return titleInfo;
        }

        private string GetWindowTitle()
        {
            return TextTranslation.TcTextTranslation.ArabizingFormText("Add selection to", 0);
        }

        /// <summary>
        /// Interval and Period are set by the owner before LoadReport runs; Interval travels in the
        /// request and in every raised event, while Period is turned into the back-test start date.
        /// </summary>
        private string _interval;

        public string Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        /// <summary>
        /// Strategy watchlist used by PublishBulkRealTimeData to filter rows and by the row menu to
        /// decide whether delete items appear; it is distinct from WatchListId, the market
        /// watchlist whose companies are tested.
        /// </summary>
        private String _strategyWatchlistID;

        public String StrategyWatchlistID
        {
            get { return _strategyWatchlistID; }
            set { _strategyWatchlistID = value; }
        }

        private EnumPeriods _period;

        public EnumPeriods Period
        {
            get { return _period; }
            set { _period = value; }
        }

        private String _watchListId;

        public String WatchListId
        {
            get { return _watchListId; }
            set { _watchListId = value; }
        }

        /// <summary>
        /// Sector inside WatchListId; LoadReport compares it with WatchlistCategoryType.AllSymbols
        /// to choose between sending the whole watchlist id and sending an explicit symbol list.
        /// </summary>
        private String _sectorId;

        public String SectorId
        {
            get { return _sectorId; }
            set { _sectorId = value; }
        }

        /// <summary>
        /// Key of the row to keep selected across reloads. LoadReport and RePublishData fill it
        /// from the grid only while it is empty, ChangedRow overwrites it on every row change, and
        /// PublishBulkRealTimeData reselects it when that row still exists.
        /// </summary>
        private String _selectedStrategy;

        public String SelectedStrategy
        {
            get { return _selectedStrategy; }
            set { _selectedStrategy = value; }
        }

        /// <summary>
        /// The single live properties object of this screen. The constructor loads defaults into
        /// it, SetProperties, LoadDefault and the properties dialogs replace it, and GetProperties
        /// returns this same instance after refreshing its layout fields.
        /// </summary>
        public clsBackTesting_Screen_Strategy_Properties _Properties;

        /// <summary>
        /// The setter casts to clsBackTesting_Screen_Strategy_Properties before SetProperties' try
        /// block is entered, so assigning any other clsProperties type throws to the caller instead
        /// of being logged.
        /// </summary>
        public clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((clsBackTesting_Screen_Strategy_Properties)value); }
        }

        /// <summary>
        /// Copies the window GUID, the tab properties and the grid's current layout into
        /// _Properties before returning it, so saved state matches what is on screen. If any step
        /// throws, the error is logged and the partly refreshed object is still returned.
        /// </summary>
        protected clsBackTesting_Screen_Strategy_Properties GetProperties()
        {
            try
            {
                _Properties.WindowGUID = this.WindowGUID;
                this.GetTabProperties(this._Properties);
                _Properties.IGridLayout = this._GridLayout.Layout;
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return _Properties;
        }

        protected void SetProperties(clsBackTesting_Screen_Strategy_Properties lProperties)
        {
            try
            {
                // When the stored screen theme differs from the active theme, the incoming
                // object's colors are reset to the current theme before anything is applied.
                if (ApplicationStateService.Instance.ApplicationProperties.ScreenTheme !=
                    ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentTheme)
                {
                    lProperties.SetThemeColors();
                }

                // Order matters: the object is stored first because LoadProperties and
                // UpdateVisibleColumns read _Properties rather than their argument, and the saved
                // grid layout is applied last so it overrides the default widths and positions
                // those calls just rebuilt.
                _Properties = lProperties;
                this.SetTabProperties(_Properties);
                LoadProperties(lProperties);
                _GridLayout.Layout = _Properties.IGridLayout;
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The screen's only grid, created in InitDesigner; its row keys are strategy ids and its
        /// column keys are field names such as title or Net_Profit.
        /// </summary>
        private CustomGrid cg;

        /// <summary>
        /// Overlay shown by LoadReport once a request is queued and hidden by HideLoadingImage
        /// after results are published or loading fails.
        /// </summary>
        private CustomLoadingPanel cls_LoadingPanel;

        /// <summary>
        /// Reads and writes cg's layout for GetProperties and SetProperties; created in the
        /// constructor only after the grid exists.
        /// </summary>
        protected GridLayoutInfo _GridLayout;

        private iGPrintManager iGPrintManager;

        /// <summary>
        /// The results list is created before the try block, so lstStrategiesInfo is not null even
        /// if later setup throws and RePublishData runs afterwards.
        /// </summary>
        public StrategyBackTestingStrategyScreen()
        {

            lstStrategiesInfo = new List<cls_BackTestingValues_Info>();
            iGPrintManager = new iGPrintManager();
            try
            {
                // InitializeComponent and InitDesigner run first because every later step uses cg,
                // the loading panel or the Disposed hook that they set up.
                this.InitializeComponent();
                this.InitDesigner();
                DockAreas = DockAreas.DockTop | DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.Document;
                ShowIcon = false;
                ShowInTaskbar = false;
                // Registers this screen as a subscriber of the back-testing operation; OnDisposed
                // removes the registration when the screen is disposed.
                cls_StrategyBackTesting_Operation.Instance.RegisterStrategySubscriber(this);
                SetControlsDirection();
                this._GridLayout = new GridLayoutInfo(this.cg);

                // Builds both context menus: the row menu becomes cg's ContextMenuStrip, and the
                // header menu is shown from the row menu's Opening handler when the right click
                // lands on the header.
                this.BuildContextMenuColumn();
                this.BuildContextMenuSymbol();

                TcAppSharedMethods.ApplyApplicationProperties(cg);

                // Starts from the saved default properties for this screen type and applies them
                // to the grid; SetProperties or LoadDefault can replace them later.
                _Properties =
                    (clsBackTesting_Screen_Strategy_Properties)
                    TickerChartLive_Properties.clsPropertiesReadWrite.ReadDefaultProperties(
                        typeof(clsBackTesting_Screen_Strategy_Properties));
                LoadProperties(_Properties);

                // The alert bitmaps are fetched after LoadProperties; the custom-draw handlers
                // read them, and they stay unset if an earlier step in this try block throws.
                _BmpUnselected = (Bitmap)ObtaRia.Main.CurrentTheme.Grid_Alert_Hdr;
                _BmpSelected = (Bitmap)ObtaRia.Main.CurrentTheme.MarketWatch_Alert;
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #region Grid events

        /// <summary>
        /// Acts only on a double click on a data cell of the alerts column. Header rows and empty
        /// space return early, and without an internet connection an error box is shown and nothing
        /// else happens, whichever column was hit.
        /// </summary>
        private void IGrid1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (cg.Header.Rows.FromY(e.Y) != null)
                {
                    return;
                }

                iGCell iGCell = cg.Cells.FromPoint(e.X, e.Y);

                if (iGCell == null)
                {
                    return;
                }

                if (ApplicationStateService.Instance.IsConnectedToInternet == false)
                {
                    FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(
                        new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(
                        TextTranslation.TcTextTranslation.ArabizingFormText("No Internet Connection", (int)(LanguageKeys.Label_NoConnectionError)),
                            "",
                            TextTranslation.TcTextTranslation.ArabizingFormText(MessageBoxesText.MessageBoxMessage_NoConnection, (int)(LanguageKeys.MessageBoxMessage_NoConnection))), this,
                        false);

                    return;
                }


                // Alert Column
                if (iGCell.ColKey == "column_alerts")
                {
                    // If adding alerts is not allowed, the alerts operation shows its own refusal
                    // message and no dialog is opened.
                    if (!cls_StrategyBackTesting_Operation.Instance.IsBackTesting_Allow_Watch_AddAlert)
                    {
                        clsStrategyBackTestingAlertsOperation.Instance.Show_NotAllowed_AddAlert_Message();
                        return;
                    }
                    // A strategy that already has alerts opens the shared alerts center dialog,
                    // given this row's strategy id; a strategy without alerts opens the add-alert
                    // dialog for it instead.
                    if (clsStrategyBackTestingAlertsOperation.Instance.DoStrategyHaveAlerts(iGCell.RowKey))
                    {
                        ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Open_StrategyBackTesting_AlertsCenter_Dialog);

                        StrategyBackTestingAlertsCenterDialog dlg =
                            StrategyBackTestingAlertsCenterDialog.Instance;

                        dlg.StrategyId = iGCell.RowKey;

                        dlg.ShowDialog();
                    }
                    else
                    {
                        ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Open_StrategyBackTesting_AddAlert_Dialog);

                        AddEditStrategyBackTestingAlertDialog addEditStrategyBackTestingAlertDlg =
                            new AddEditStrategyBackTestingAlertDialog(iGCell.RowKey);

                        if (addEditStrategyBackTestingAlertDlg.ShowDialog(this) != DialogResult.OK)
                        {
                            return;
                        }

                        // Alerts are refreshed only after the add dialog returns OK, so cancelling
                        // leaves the star markers as they were.
                        clsStrategyBackTestingAlertsOperation.Instance.RefreshAlerts();
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Draws the selected alert bitmap in alerts cells whose value equals
        /// StringConstants.StarStringValue. The grid calls this for that column because
        /// UpdateVisibleColumns turns on foreground custom drawing for its cells.
        /// </summary>
        private void IGrid1_CustomDrawCellForeground(object sender,
            iGCustomDrawCellEventArgs e)
        {
            // The smoothing mode is saved here and restored in finally, so anti-aliasing does not
            // leak into the grid's other drawing, even after the early return for a null row key
            // or an exception.
            System.Drawing.Drawing2D.SmoothingMode anSmoothingMode = e.Graphics.SmoothingMode;
            try
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                iGCell cell = cg.Cells[e.RowIndex, e.ColIndex];
                string strRowKey = cell.RowKey;
                if (strRowKey == null)
                {
                    return;
                }

     
                if (cell.ColKey == "column_alerts")
                {
                    if (ConversionUtils.ToString(cell.Value) == StringConstants.StringConstants.StarStringValue)
                    {
                        // Centring example: with cell bounds X = 100, Width = 40 and an image 16
                        // pixels wide, the left edge is 100 + 20 - 8 = 112; the top edge is worked
                        // out the same way from Y, Height and the image height.
                        e.Graphics.DrawImage(_BmpSelected,
                    e.Bounds.X + (e.Bounds.Width) / 2 - _BmpSelected.Width / 2,
                    e.Bounds.Y + (e.Bounds.Height) / 2 - _BmpSelected.Height / 2,
                    _BmpSelected.Width, _BmpSelected.Height);

                    }
                }
   
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                e.Graphics.SmoothingMode = anSmoothingMode;
            }
        }

        /// <summary>
        /// Paints the alerts column header background as a vertical gradient from Header_BackColor1
        /// at the top to Header_BackColor2 at the bottom, because UpdateVisibleColumns turns on
        /// background custom drawing for that header; the using block disposes the brush.
        /// </summary>
        private void IGrid1_CustomDrawColHdrBackground(object sender, iGCustomDrawColHdrEventArgs e)
        {
            try
            {
                // Alert column
                if (cg.Cols[e.ColIndex].Key == "column_alerts")
                {
                    using (LinearGradientBrush linearGradientBrush = new LinearGradientBrush(e.Bounds,
                        cg.Header_BackColor1, cg.Header_BackColor2,
                        LinearGradientMode.Vertical))
                    {
                        e.Graphics.FillRectangle(linearGradientBrush, e.Bounds);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }



        /// <summary>
        /// Draws the unselected alert bitmap centred in the alerts header. A column with a sort
        /// position (SortIndex other than -1) returns early and gets no image.
        /// </summary>
        private void IGrid1_CustomDrawColHdrForeground(object sender, iGCustomDrawColHdrEventArgs e)
        {
            try
            {
                iGCol iGCol = cg.Cols[e.ColIndex];
                if (iGCol.SortIndex != -1)
                {
                    return;
                }

                // Alert column
                if (iGCol.Key == "column_alerts")
                {
                    e.Graphics.DrawImage(_BmpUnselected,
                        e.Bounds.X + (e.Bounds.Width) / 2 - _BmpUnselected.Width / 2,
                        e.Bounds.Y + e.Bounds.Height / 2 - _BmpUnselected.Height / 2, _BmpUnselected.Width,
                        _BmpUnselected.Height);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Switches the whole screen to right-to-left layout when the application runs in Arabic;
        /// otherwise the inherited direction is kept.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Applies the application-wide gridline and selection colors, then the screen's own row
        /// mode, row height and header colors, and finally rebuilds the columns.
        /// UpdateVisibleColumns reads _Properties rather than the argument, so callers assign
        /// _Properties first.
        /// </summary>
        protected void LoadProperties(clsBackTesting_Screen_Strategy_Properties properties)
        {
            try
            {
                // Grid
                cg.ShowVerticalGridlines =
                 ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
                cg.VerticalGridlinesColor =
                    ApplicationStateService.Instance.ApplicationProperties.GridColors
                        .VerticalGridlinesColor;
                cg.ShowHorizontalGridlines =
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
                cg.HorizontalGridlinesColor =
                    ApplicationStateService.Instance.ApplicationProperties.GridColors
                        .HorizontalGridlinesColor;

                cg.Grid_Selection_BackColor =
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
                cg.UseSelectionCustomSettings =
                    ApplicationStateService.Instance.ApplicationProperties.GridColors
                        .UseGridSelectionCutomSettings;
                cg.Grid_Selection_ForeColor =
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;

                cg.Grid_Selection_BorderColor =
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

                // RowMode picks whole-row selection; PublishBulkRealTimeData checks the same flag
                // to select either a row or only its first cell.
                cg.UserRowMode = properties.RowMode;

                // The height is set on the default row for rows added later and on each existing
                // row, so all rows share one height.
                cg.DefaultRow.Height = properties.RowHeight;
                foreach (iGRow iGRow in cg.Rows)
                {
                    iGRow.Height = properties.RowHeight;
                }


                // Header
                cg.Header_BackColor1 = properties.Header_BackColor1;
                cg.Header_BackColor2 = properties.Header_BackColor2;
                cg.Header_ForeColor = properties.Header_ForeColor;

                // The column set, order and alignment are rebuilt from _Properties.VisibleColumns
                // and ShowAlertsColumn.
                UpdateVisibleColumns();
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #region GridLoading

        /// <summary>
        /// The request most recently queued by LoadReport. Its id is WindowGUID followed by
        /// loadReports, so each window uses one fixed id.
        /// </summary>
        private clsRequestInfo _PendingRequest;

        /// <summary>
        /// Starts an asynchronous back-test load. It remembers the selected strategy if none is
        /// set, announces the load, clears the grid, builds the request values and queues
        /// LoadHistoricalData on AsyncWorker.
        /// </summary>
        public void LoadReport()
        {
            try
            {
                // SelectedStrategy is read from the grid only while it is empty: the first
                // selected row's key, otherwise the row key of the first selected cell. An
                // existing value is kept so the same strategy can be selected again after the
                // reload.
                if (string.IsNullOrEmpty(SelectedStrategy) && cg.SelectedRows.Count > 0)
                {
                    SelectedStrategy = cg.SelectedRows[0].Key;
                }
                else if (string.IsNullOrEmpty(SelectedStrategy) && cg.SelectedCells.Count > 0)
                {
                    SelectedStrategy = cg.SelectedCells[0].RowKey;
                }

                if (StrategyLoadReportRequested != null)
                {
                    StrategyLoadReportRequested();
                }

                // Rows are cleared before the request is queued, so the grid stays empty while
                // loading. With no internet connection it stays empty and no overlay appears,
                // because nothing is queued.
                cg.Rows.Clear();


                // Period becomes the back-test start date; capital and commission come as strings
                // from the application-wide back-testing settings, not from this screen's
                // properties.
                System.DateTime startDate = cls_StrategyBackTesting_Operation.GetStartDateFromPeriod(Period);

                string intialCapital = ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.InitialCapital;
                string commission = ApplicationStateService.Instance.ApplicationProperties.StrategyBackTesting.Commission;

                String symbols = "";
                String watchlist = "";
                // Exactly one of watchlist and symbols gets a value. A watchlist that is not
                // user-made, viewed with the AllSymbols sector, is sent by id. Any other case
                // sends the sector's symbols joined by a bar, so symbols A, B and C become A|B|C,
                // and an empty sector sends an empty string.
                if (!WatchlistsService.Instance.IsUserMade(WatchListId) && SectorId == WatchlistCategoryType.AllSymbols.ToString())
                {
                    watchlist = WatchListId;
                }
                else
                {
                    List<CompanyRowInfo> info = WatchlistsService.Instance.GetWatchlist(WatchListId).GetSector(SectorId);
                    List<string> listSymbols = info.ToSymbols();
                    if (listSymbols.Count > 0)
                    {
                        symbols = string.Join("|", listSymbols);
                    }
                }

                if (ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    // LoadHistoricalData reads the parameters by position: 0 is this screen, 1 the
                    // interval, 2 the start date, 3 the initial capital, 4 the commission, 5 the
                    // symbols, 6 the watchlist and 7 the selected strategy. Positions 0 and 7 are
                    // not read there, but the order must stay in step with it.
                    string requestId = WindowGUID + "loadReports";

                    _PendingRequest = new clsRequestInfo(requestId);
                    _PendingRequest.MethodName = LoadHistoricalData;
                    _PendingRequest.Parameters = new object[] { this, Interval, startDate, intialCapital, commission
                    , symbols, watchlist, SelectedStrategy };
                    AsyncWorker.GetInstance.AddRequest(requestId, _PendingRequest);

                    // The overlay goes up once the request is queued. PublishBulkRealTimeData
                    // hides it in its finally block, and LoadHistoricalData posts a hide when the
                    // search fails.
                    cls_LoadingPanel.ShowLoadingImage();
                }
         
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Replaces the properties, applies them to the grid and starts a new report load; the
        /// properties dialogs use it when changes apply to this screen only.
        /// </summary>
        public void LoadDefault(clsBackTesting_Screen_Strategy_Properties properties)
        {
            try
            {
                _Properties = properties;
                LoadProperties(_Properties);
                this.LoadReport();
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The last results fetched by LoadHistoricalData. They are kept after publishing so
        /// RePublishData can rebuild the grid without a new request.
        /// </summary>
        protected List<cls_BackTestingValues_Info> lstStrategiesInfo;

        /// <summary>
        /// Called through AsyncWorker with the array built in LoadReport. It touches no controls
        /// itself and posts all grid work to the control's thread through BeginInvoke.
        /// </summary>
        protected virtual void LoadHistoricalData(object[] parameters)
        {
            try
            {
                string interval = (string)parameters[1];
                DateTime startDate = (DateTime)(parameters[2]);
                string intialCapital = (string)parameters[3];
                string commission = (string)parameters[4];
                string symbols = (string)parameters[5];
                string watchlist = (string)parameters[6];
                // The search receives the interval, the start date, the capital, the commission
                // and either the symbol list or the watchlist id; its result replaces
                // lstStrategiesInfo.
                lstStrategiesInfo = cls_StrategyBackTesting_Operation.Instance.StrategiesSearchByMarket(
                    interval, startDate, intialCapital, commission, symbols, watchlist);
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
                // On failure a hide of the overlay is posted. BeginInvoke needs a created window
                // handle, which is why both posts check IsHandleCreated first.
                if (IsHandleCreated)
                {
                    this.BeginInvoke(
                        new System.Windows.Forms.MethodInvoker(this.HideLoadingImage));
                }
                return;
            }
            finally
            {
                // The finally block also runs after the catch's return, so PublishBulkRealTimeData
                // is posted in both cases: with the new list on success, or with the list from the
                // previous load on failure. needToChangeRow is true here, so the final selection
                // is announced.
                if (IsHandleCreated)
                {
                    this.BeginInvoke(new DelegatePublishBulkRealTimeData(this.PublishBulkRealTimeData), new object[] { lstStrategiesInfo, true });
                }
            }
        }

        /// <summary>
        /// Signature used to post PublishBulkRealTimeData through BeginInvoke with its two
        /// arguments.
        /// </summary>
        protected delegate void DelegatePublishBulkRealTimeData(List<cls_BackTestingValues_Info> listUpdates, bool needToChangeRow);

        /// <summary>
        /// Fills or updates one row per strategy in listUpdates, keyed by StrategyId, and skips
        /// strategies that the current strategy watchlist excludes. It does not clear the grid, so
        /// callers clear the rows first when they want a full rebuild.
        /// </summary>
        protected void PublishBulkRealTimeData(List<cls_BackTestingValues_Info> listUpdates, bool needToChangeRow)
        {
            try
            {
                // The explicit membership list is loaded only for a user-made strategy watchlist.
                // For other ids it stays null, and the default branch then skips every strategy
                // unless the id starts with Strategy_.
                List<string> selectedList = null;
                if (cls_StrategiesWatchlistOperation.Instance.IsUserMade(StrategyWatchlistID))
                {
                    selectedList = cls_StrategiesWatchlistOperation.Instance.WatchlistStrategies(StrategyWatchlistID);
                }
                foreach (cls_BackTestingValues_Info item in listUpdates)
                {
                    // An item whose strategy the back-testing operation does not know is skipped
                    // entirely and never gets a row.
                    cls_BackTesting_Info info = cls_StrategyBackTesting_Operation.Instance.GetStrategy(item.StrategyId);
                    if (info != null)
                    {
                        // Filter by StrategyWatchlistID. The AllSymbols value and AllStrategies
                        // keep everything, Built_InStrategies keeps only built-in strategies,
                        // Indicators keeps only indicators, an id Strategy_X keeps strategies
                        // whose unique indicators include X, and any other id keeps only
                        // strategies listed in the user watchlist. Each continue moves on to the
                        // next item.
                        if (StrategyWatchlistID != WatchlistType.AllSymbols.ToString())
                        {
                            switch (StrategyWatchlistID)
                            {
                                case "AllStrategies":
                                    break;
                                case "Built_InStrategies":
                                    if (info.StrategyType != StrategyType.BuiltInStrategy)
                                    {
                                        continue;
                                    }

                                    break;
                                case "Indicators":
                                    if (info.StrategyType != StrategyType.Indicator)
                                    {
                                        continue;
                                    }

                                    break;
                                default:
                                    if (StrategyWatchlistID.StartsWith("Strategy_"))
                                    {
                                        // The prefix is removed to get the id that is compared
                                        // with the strategy's unique indicators; Replace removes
                                        // every occurrence of it, not only the leading one.
                                        string watchlistID = StrategyWatchlistID.Replace("Strategy_", "");
                                        if (cls_StrategyBackTesting_Operation.GetUniqueIndicatorInBackTestingInfo(info).Contains(watchlistID) == false)
                                        {
                                            continue;
                                        }
                                    }
                                    else if (selectedList == null || selectedList.Contains(info.Identifier) == false)
                                    {
                                        continue;
                                    }
                                    break;
                            }
                        }

                        // A row is added only for a new key, so a strategy that appears twice in
                        // the list updates the same row, and the later occurrence wins for each
                        // cell.
                        if (!(cg.Rows.KeyExists(item.StrategyId)))

                        {
                            cg.Rows.Add().Key = item.StrategyId;

                        }

                        iGRow iGRow = cg.Rows[item.StrategyId];

                        // Each cell is written only when its column currently exists, so the
                        // visible column set decides what gets filled and hidden fields cost
                        // nothing.
                        if (cg.Cols.KeyExists("column_alerts"))
                        {
                            // Alert marker: StarStringValue when the strategy has alerts,
                            // EmptyStringValue otherwise; the cell custom-draw handler turns the
                            // star value into the image.
                            iGRow.Cells["column_alerts"].Value =
                           clsStrategyBackTestingAlertsOperation.Instance.DoStrategyHaveAlerts(item.StrategyId) == false
                               ? StringConstants.StringConstants.EmptyStringValue
                               : StringConstants.StringConstants.StarStringValue;
                        }

                        if (cg.Cols.KeyExists("title"))
                        {
                            // The title comes from the back-testing operation by strategy
                            // identifier, goes through the field formatter, and is then passed
                            // with the Arabic flag to TextUtils for direction handling.
                            iGRow.Cells["title"].Value = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic,
                           FieldFormatter.Instance.FormatField("title", cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(info.Identifier), item.Symbol));
                        }

                        if (cg.Cols.KeyExists("Total_Transactions"))
                        {
                            // Numeric values are converted to strings and passed through the
                            // shared field formatter, keyed by the column name and the item's
                            // symbol; each numeric column below follows the same pattern.
                            iGRow.Cells["Total_Transactions"].Value = FieldFormatter.Instance.FormatField("Total_Transactions", ConversionUtils.ToString(item.TotalTransactions), item.Symbol);
                        }

                        if (cg.Cols.KeyExists("Win_Transactions"))
                        {
                            iGRow.Cells["Win_Transactions"].Value = FieldFormatter.Instance.FormatField("Win_Transactions", ConversionUtils.ToString(item.WinTransactions), item.Symbol);
                        }

                        if (cg.Cols.KeyExists("Loss_Transactions"))
                        {
                            iGRow.Cells["Loss_Transactions"].Value = FieldFormatter.Instance.FormatField("Loss_Transactions", ConversionUtils.ToString(item.LossTransactions), item.Symbol);
                        }

                        if (cg.Cols.KeyExists("Initial_Capital"))
                        {
                            iGRow.Cells["Initial_Capital"].Value = FieldFormatter.Instance.FormatField("Initial_Capital", ConversionUtils.ToString(item.InitialCapital), item.Symbol);
                        }

                        if (cg.Cols.KeyExists("Current_Capital"))
                        {
                            iGRow.Cells["Current_Capital"].Value = FieldFormatter.Instance.FormatField("Current_Capital", ConversionUtils.ToString(item.CurrentCapital), item.Symbol);
                        }

                        if (cg.Cols.KeyExists("Net_Profit"))
                        {
                            iGRow.Cells["Net_Profit"].Value = FieldFormatter.Instance.FormatField("Net_Profit", ConversionUtils.ToString(item.NetProfit), item.Symbol);
                        }

                        if (cg.Cols.KeyExists("Absolute_Performance"))
                        {
                            iGRow.Cells["Absolute_Performance"].Value = FieldFormatter.Instance.FormatField("Absolute_Performance", ConversionUtils.ToString(item.AbsolutePerformance), item.Symbol);
                        }

                        if (cg.Cols.KeyExists("Index_Performance"))
                        {
                            iGRow.Cells["Index_Performance"].Value = FieldFormatter.Instance.FormatField("Index_Performance", ConversionUtils.ToString(item.IndexPerformance), item.Symbol);
                        }

                        if (cg.Cols.KeyExists("BuyAndHold_Performance"))
                        {
                            iGRow.Cells["BuyAndHold_Performance"].Value = FieldFormatter.Instance.FormatField("BuyAndHold_Performance", ConversionUtils.ToString(item.BuyAndHoldPerformance), item.Symbol);
                        }

                        if (cg.Cols.KeyExists("Strategy_Market_Performance"))
                        {
                            iGRow.Cells["Strategy_Market_Performance"].Value = FieldFormatter.Instance.FormatField("Strategy_Market_Performance", ConversionUtils.ToString(item.StrategyToMarketPerformance), item.Symbol);
                        }

                        if (cg.Cols.KeyExists("Strategy_BuyAntHold_Performance"))
                        {
                            iGRow.Cells["Strategy_BuyAntHold_Performance"].Value = FieldFormatter.Instance.FormatField("Strategy_BuyAntHold_Performance", ConversionUtils.ToString(item.StrategyToBuyAndHoldPerformance), item.Symbol);
                        }

                        if (cg.Cols.KeyExists("Avg_Bars_Held"))
                        {
                            iGRow.Cells["Avg_Bars_Held"].Value = FieldFormatter.Instance.FormatField("Avg_Bars_Held", ConversionUtils.ToString(item.AverageBarsHeld), item.Symbol);
                        }

                        if (cg.Cols.KeyExists("Expectancy"))
                        {
                            iGRow.Cells["Expectancy"].Value = FieldFormatter.Instance.FormatField("Expectancy", ConversionUtils.ToString(item.Expectancy), item.Symbol);
                        }

                        if (cg.Cols.KeyExists("Payoff_Ratio"))
                        {
                            iGRow.Cells["Payoff_Ratio"].Value = FieldFormatter.Instance.FormatField("Payoff_Ratio", ConversionUtils.ToString(item.PayoffRatio), item.Symbol);
                        }

                        if (cg.Cols.KeyExists("Profit_Factor"))
                        {
                            iGRow.Cells["Profit_Factor"].Value = FieldFormatter.Instance.FormatField("Profit_Factor", ConversionUtils.ToString(item.ProfitFactor), item.Symbol);
                        }

                        if (cg.Cols.KeyExists("CAR"))
                        {
                            iGRow.Cells["CAR"].Value = FieldFormatter.Instance.FormatField("CAR", ConversionUtils.ToString(item.CAR), item.Symbol);
                        }

                        if (cg.Cols.KeyExists("Company_name"))
                        {
                            iGRow.Cells["Company_name"].Value = FieldFormatter.Instance.FormatField("Company_name", item.CompanyName, item.Symbol);
                        }

                        if (cg.Cols.KeyExists("symbol"))
                        {
                            // If the symbol has no company info, continue leaves the row in place
                            // with the cells written so far, while this item's symbol and
                            // Strategy_Companies_Count cells stay unset.
                            CompanyRowInfo infoCmp = MarketsInfoService.Instance.GetCompanyInfo(item.Symbol);
                            if (infoCmp == null)
                            {
                                continue;
                            }

                            iGRow.Cells["symbol"].Value = FieldFormatter.Instance.FormatField("symbol", infoCmp.SymbolWithoutAbrv, item.Symbol);
                        }

                        if (cg.Cols.KeyExists("Strategy_Companies_Count"))
                        {
                            iGRow.Cells["Strategy_Companies_Count"].Value = FieldFormatter.Instance.FormatField("Strategy_Companies_Count", ConversionUtils.ToString(item.StrategyCompaniesCount), item.Symbol);
                        }
                    }
                }
                // Sorting after the fill puts the new rows in the grid's current sort order;
                // BeforeContentsSorted may intercept this when a header click has armed ___sort.
                cg.Sort();

                if (cg.Rows.Count > 0)
                {
                    // Selection restore: the remembered strategy is selected when it still has a
                    // row, otherwise the first row after sorting. In RowMode the whole row is
                    // selected, otherwise only its first cell, and the row is then scrolled into
                    // view and made current.
                    if (!string.IsNullOrEmpty(SelectedStrategy) && cg.Rows.KeyExists(SelectedStrategy))
                    {
                        cg.PerformAction(iGActions.UnloadCurrentContent);
                        cg.PerformAction(iGActions.LoadCurrentContent);
                        if (_Properties.RowMode)
                        {
                            cg.Rows[SelectedStrategy].Selected = true;
                        }
                        else
                        {
                            cg.Rows[SelectedStrategy].Cells[0].Selected = true;
                        }

                        cg.Rows[SelectedStrategy].EnsureVisible();
                        cg.CurRowIndex = cg.Rows[SelectedStrategy].Index;
                    }
                    else
                    {
                        if (_Properties.RowMode)
                        {
                            cg.Rows[0].Selected = true;
                        }
                        else
                        {
                            cg.Rows[0].Cells[0].Selected = true;
                        }

                        cg.Rows[0].EnsureVisible();
                        cg.CurRowIndex = cg.Rows[0].Index;
                    }

                    // needToChangeRow is true after a fresh load and false when cached data is
                    // republished, so rebuilding after a sort reset does not raise StrategyChanged
                    // again.
                    if (needToChangeRow)
                    {
                        this.ChangedRow();
                    }
                }
                else
                {
                    // With no rows, listeners are told that nothing is selected: the by-symbol
                    // subclass gets a null id through FireEventStrategyChanged, and any other
                    // screen raises StrategyChanged with a null strategy id.
                    if (this is StrategyBackTestingStrategyBySymbolScreen)
                    {
                         ((StrategyBackTestingStrategyBySymbolScreen)this).FireEventStrategyChanged(null);
                    }
                    else
                    {
                        //empty Strategy
                        if (StrategyChanged != null) StrategyChanged(null, Interval, Period, WatchListId, SectorId);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // Hiding the overlay in finally covers both the normal path and an exception
                // thrown while filling rows.
                this.HideLoadingImage();
            }
        }

        #endregion

        /// <summary>
        /// Returns the column catalog width scaled for the application font size: unchanged up to
        /// Medium, and multiplied by 1.2, 1.4 or 1.6 for Large, VeryLarge and ExtremelyLarge, then
        /// truncated to an int. A column unknown to the catalog gives 0.
        /// </summary>
        private int GetColWidth(string colKey)
        {
            AvailableColumnInfo aci = AvailableColumnsService.Instance.GetColumnInfo(colKey, true);
            if (aci == null)
            {
                return 0;
            }

            int width = aci.Width;
            switch (ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontSize)
            {
                case Common.clsFontController.FontSizeType.VerySmall:
                case Common.clsFontController.FontSizeType.Small:
                case Common.clsFontController.FontSizeType.Normal:
                case Common.clsFontController.FontSizeType.Medium:
                    break;
                case Common.clsFontController.FontSizeType.Large:
                    // Example: a 75-pixel column becomes 90 at Large, and at VeryLarge a 73-pixel
                    // column gives 102.2, which the cast truncates to 102.
                    width = (int)(width * 1.2);
                    break;
                case Common.clsFontController.FontSizeType.VeryLarge:
                    width = (int)(width * 1.4);
                    break;
                case Common.clsFontController.FontSizeType.ExtremelyLarge:
                    width = (int)(width * 1.6);
                    break;
            }

            return width;
        }

        /// <summary>
        /// Finds the column under the grid's last mouse position. A data cell hit is checked after
        /// the header hit and so overrides it; null means neither was hit or the key no longer
        /// names a column.
        /// </summary>
        private iGCol GetContextMenuColumn()
        {
            Point pnt = new Point(cg.MouseLocation.X, cg.MouseLocation.Y);
            string colKey = null;
            // header
            if (cg.Header.Cells.FromPoint(pnt.X, pnt.Y) != null)
            {
                colKey = cg.Header.Cells.FromPoint(pnt.X, pnt.Y).ColKey;
            }

            // cells
            if (cg.Cells.FromPoint(pnt.X, pnt.Y) != null)
            {
                colKey = cg.Cells.FromPoint(pnt.X, pnt.Y).ColKey;
            }

            if (colKey == null)
            {
                return null;
            }

            // return column info
            if (cg.Cols.KeyExists(colKey))
            {
                return cg.Cols[colKey];
            }

            return null;
        }

        /// <summary>
        /// Returns the current column keys in on-screen order, leaving out the alerts column, which
        /// is driven by ShowAlertsColumn instead. The SortedList is keyed by each column's Order,
        /// so columns with Order 2, 0 and 1 come back in the order 0, 1, 2. SortedList.Add throws
        /// on a repeated key, so Order values must be distinct.
        /// </summary>
        protected String[] GetPropertiesVisibleColumns()
        {
            // sort visible columns correctly
            SortedList<int, string> sortedList = new SortedList<int, string>();

            foreach (iGCol iGCol in cg.Cols)
            {
                string iGColKey = iGCol.Key;
                if (iGColKey != "column_alerts")
                {
                    sortedList.Add(iGCol.Order, iGColKey);
                }
            }

            // make a temporary array
            String[] list = new string[sortedList.Values.Count];

            // get column keys
            sortedList.Values.CopyTo(list, 0);

            return list;
        }

        /// <summary>
        /// Makes the grid's columns match _Properties.VisibleColumns. Missing columns are added
        /// with their catalog caption and scaled width, unlisted columns are removed, and listed
        /// columns are moved into list order; the alerts column is kept or dropped according to
        /// ShowAlertsColumn.
        /// </summary>
        private void UpdateVisibleColumns()
        {
            try
            {
                // show default columns
                for (int i = 0; i <= _Properties.VisibleColumns.Length - 1; i++)
                {
                    string colKey = _Properties.VisibleColumns[i];

                    // The catalog entry is used without a null check when the column has to be
                    // added, so every key in VisibleColumns is expected to be known to
                    // AvailableColumnsService.
                    AvailableColumnInfo aci = AvailableColumnsService.Instance.GetColumnInfo(colKey, true);

                    int width = GetColWidth(colKey);


                    if (!cg.Cols.KeyExists(colKey))
                    {
                        cg.AddDefaultColumn(colKey, aci.Caption, width, aci.NeedNumbersFont, true, false);
                    }

                    // The id and symbol columns are centred and every other listed column is
                    // right-aligned, in both header and cells; this is redone on each call, even
                    // for columns that already existed.
                    if (colKey == "id" || colKey == "symbol")
                    {
                        cg.Cols[colKey].ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                        cg.Cols[colKey].CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                    }

                    else
                    {
                        cg.Cols[colKey].ColHdrStyle.TextAlign = iGContentAlignment.MiddleRight;
                        cg.Cols[colKey].CellStyle.TextAlign = iGContentAlignment.MiddleRight;
                    }
                }

                // The alerts column is created once, with foreground custom drawing for its cells
                // and foreground plus background custom drawing for its header. It is added under
                // the constant name and then looked up by the literal column_alerts, so the two
                // must name the same column.
                if (_Properties.ShowAlertsColumn)
                {
                    AvailableColumnInfo aci = AvailableColumnsService.Instance.GetColumnInfo(StringConstants.StringConstants.SATIC_ALERTS_COLUMN_NAME, true);
                    int width = GetColWidth(StringConstants.StringConstants.SATIC_ALERTS_COLUMN_NAME);
                    if (!cg.Cols.KeyExists(StringConstants.StringConstants.SATIC_ALERTS_COLUMN_NAME))
                    {
                        cg.AddDefaultColumn(StringConstants.StringConstants.SATIC_ALERTS_COLUMN_NAME, aci.Caption, width, aci.NeedNumbersFont, true, false);
                        cg.Cols["column_alerts"].CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
                        cg.Cols["column_alerts"].ColHdrStyle.CustomDrawFlags =
                            iGCustomDrawFlags.Foreground | iGCustomDrawFlags.Background;
                    }
                }

                // Unlisted columns are collected first and removed in a second loop, so the column
                // collection is not changed while it is being walked.
                List<string> additionalColumnList = new List<string>();
                for (int i = 0; i < cg.Cols.Count; i++)
                {
                    string colKey = cg.Cols[i].Key;
                    if (Array.IndexOf(_Properties.VisibleColumns, colKey) == -1)
                    {
                        additionalColumnList.Add(colKey);
                    }
                }

                // The alerts column survives only while ShowAlertsColumn is true; every other
                // column not in VisibleColumns is removed.
                for (int i = 0; i < additionalColumnList.Count; i++)
                {
                    // do not remove alerts column
                    if (additionalColumnList[i] != StringConstants.StringConstants.SATIC_ALERTS_COLUMN_NAME ||
                        _Properties.ShowAlertsColumn == false)
                    {
                        cg.Cols.RemoveAt(additionalColumnList[i]);
                    }
                }

                // Every remaining column can be moved and resized; the symbol column is locked
                // again further down.
                foreach (iGCol column in cg.Cols)
                {
                    column.AllowMoving = true;
                    column.AllowSizing = true;
                }


                List<string> tmpList = new List<string>(_Properties.VisibleColumns);

                _Properties.VisibleColumns = tmpList.ToArray();
                // Each listed column is moved to its index in the list, so VisibleColumns order
                // becomes display order.
                for (int i = 0; i <= _Properties.VisibleColumns.Length - 1; i++)
                {
                    string iColKey = _Properties.VisibleColumns[i];
                    int iIndex = i;
                    if (iIndex != cg.Cols.Count)
                    {
                        cg.Cols[iColKey].Move(iIndex);
                    }
                }

                // When a symbol column exists, Company_name is moved to the first position, and
                // the symbol column is fixed in both place and size.
                if (cg.Cols.KeyExists("symbol"))
                {
                    // make company name column not movable
                    cg.Cols["Company_name"].Move(0);
                    cg.Cols["symbol"].AllowMoving = false;
                    cg.Cols["symbol"].AllowSizing = false;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// ResetSorting and IndicatorChanged both rebuild the grid from the cached
        /// lstStrategiesInfo without sending a new request.
        /// </summary>
        private void ResetSorting()
        {
            RePublishData();
        }

        public void IndicatorChanged()
        {
            RePublishData();
        }

        /// <summary>
        /// Remembers the selected strategy if none is set, clears the rows and publishes the cached
        /// results again. needToChangeRow is false, so this rebuild raises no StrategyChanged, and
        /// PublishBulkRealTimeData's finally hides the overlay.
        /// </summary>
        private void RePublishData()
        {
            try
            {
                if (string.IsNullOrEmpty(SelectedStrategy) && cg.SelectedRows.Count > 0)
                {
                    SelectedStrategy = cg.SelectedRows[0].Key;
                }
                else if (string.IsNullOrEmpty(SelectedStrategy) && cg.SelectedCells.Count > 0)
                {
                    SelectedStrategy = cg.SelectedCells[0].RowKey;
                }

                cg.Rows.Clear();
                this.PublishBulkRealTimeData(lstStrategiesInfo, false);

            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs on the control's thread, either directly from PublishBulkRealTimeData's finally or
        /// through BeginInvoke from LoadHistoricalData.
        /// </summary>
        public void HideLoadingImage()
        {
            cls_LoadingPanel.HideLoadingImage();
        }

        #endregion

        /// <summary>
        /// Recomputes the alert marker of every row from the alerts operation; returns at once when
        /// the alerts column is not shown.
        /// </summary>
        public void RefreshAlerts()
        {
            if (!cg.Cols.KeyExists("column_alerts"))
            {
                return;
            }

            foreach (iGRow iGRow in cg.Rows)
            {
                iGRow.Cells["column_alerts"].Value =
                    clsStrategyBackTestingAlertsOperation.Instance.DoStrategyHaveAlerts(iGRow.Key) == false
                        ? StringConstants.StringConstants.EmptyStringValue
                        : StringConstants.StringConstants.StarStringValue;
            }
        }

        #region IStrategyBackTesting_Strategy Members

        public void StrategyIdChanged(string oldId, string newId)
        {
        }

        public void StrategyDeleted(string id)
        {
        }

        /// <summary>
        /// Removes the grid row for each non-null key in the list. Only the grid changes here; the
        /// delete menu handler updates the strategy watchlist separately.
        /// </summary>
        public void DeleteStrategy(List<String> symbols)
        {
            try
            {
                if (symbols.Count >= 1)
                {
                    foreach (string str in symbols)
                    {
                        if (str != null)
                        {
                            cg.Rows.RemoveAt(cg.Rows[str].Index);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        /// <summary>
        /// Hooked to Disposed in InitializeComponent; it undoes the subscriber registration made in
        /// the constructor.
        /// </summary>
        private void OnDisposed(object sender, EventArgs eventArgs)
        {
            cls_StrategyBackTesting_Operation.Instance.RemoverStrategySubscriber(this);
        }

        #region Custom drawing

        /// <summary>
        /// Picks colors for each cell as it is drawn. A cell whose AuxValue is the string Moved
        /// keeps its formatting. Any other cell starts from the default column colors, then takes
        /// the screen's configured color for its column or, when there is none, the theme color
        /// named in the column catalog, alternating odd and even rows.
        /// </summary>
        private void CustomIGrid_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                // get cell
                iGCell cell = cg.Cells[e.RowIndex, e.ColIndex];

                if (cell.AuxValue != null && cell.AuxValue is String && ConversionUtils.ToString(cell.AuxValue) == "Moved")
                {
                    // do not change formatting
                }
                else
                {
                    // Row parity follows the row index: rows 1, 3 and 5 use the odd colors, and
                    // rows 0, 2 and 4 use the even ones.
                    int index = e.RowIndex;

                    // set default colors
                    e.BackColor =
                        ApplicationStateService.Instance.ApplicationProperties.GridColors
                            .DefaultColumnColor1;
                    e.ForeColor =
                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                .DefaultColumnFontColor;


                    // Screen properties take priority. Only when they have no entry for the column
                    // does the catalog's ThemeColor choose one of the application's four color
                    // sets; any other ThemeColor leaves columnColor null and keeps the defaults
                    // set above.
                    clsMarketWatchColumnColor columnColor = _Properties.ColumnsColors.ColumnDefaults(cell.ColKey);


                    // if null check if we should use theme colors
                    if (columnColor == null)
                    {
                        AvailableColumnInfo columnInfo =

                          AvailableColumnsService.Instance.GetColumnInfo(cell.ColKey, true);

                    

                        if (columnInfo != null)
                        {
                            switch (columnInfo.ThemeColor)
                            {
                                case ColumnColor.DefaultColor:
                                    columnColor =
                                        new clsMarketWatchColumnColor(
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .DefaultColumnColor1,
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .DefaultColumnFontColor,
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .DefaultColumnColor2,
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .DefaultColumnFontColor);
                                    break;

                                case ColumnColor.UpColor:
                                    columnColor =
                                        new clsMarketWatchColumnColor(
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .UpColumnColor1,
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .UpColumnFontColor,
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .UpColumnColor2,
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .UpColumnFontColor);
                                    break;

                                case ColumnColor.DownColor:
                                    columnColor =
                                        new clsMarketWatchColumnColor(
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .DownColumnColor1,
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .DownColumnFontColor,
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .DownColumnColor2,
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .DownColumnFontColor);
                                    break;
                                case ColumnColor.PriceColor:
                                    columnColor =
                                        new clsMarketWatchColumnColor(
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .PriceColumnColor1,
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .PriceColumnFontColor,
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .PriceColumnColor2,
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .PriceColumnFontColor);
                                    break;
                            }
                        }
                    }

                    // do we have custom color
                    if (columnColor != null)
                    {
                        // check if particular column should be colored
                        e.BackColor = (index % 2 != 0)
                            ? columnColor.Odd_BackColor
                            : columnColor.Even_BackColor;
                        e.ForeColor = (index % 2 != 0)
                            ? columnColor.Odd_ForeColor
                            : columnColor.Even_ForeColor;

                        // For these numeric columns the font color follows the value's sign: above
                        // zero uses PriceUpColor, below zero uses PriceDownColor, and zero or
                        // non-numeric text keeps the column color. This runs only when a column
                        // color was found.
                        switch (cell.ColKey)
                        {
                            case "Total_Transactions":
                            case "Win_Transactions":
                            case "Loss_Transactions":
                            case "Avg_Bars_Held":
                            case "symbol":
                            case "Payoff_Ratio":
                            case "Expectancy":
                            case "Profit_Factor":
                            case "CAR":

                                // format value
                                string val = ConversionUtils.ToString(cell.Value);
                                if (ConversionUtils.IsNumeric(val))
                                {
                                    double dMoveToColor = ConversionUtils.ToDouble(val);
                                    if (dMoveToColor > 0)
                                    {
                                        e.ForeColor =
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .PriceUpColor;
                                    }
                                    else if (dMoveToColor < 0)
                                    {
                                        e.ForeColor =
                                            ApplicationStateService.Instance.ApplicationProperties.GridColors
                                                .PriceDownColor;
                                    }
                                }

                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Arrow-key navigation reports the new row on key up, after the grid has moved the
        /// selection.
        /// </summary>
        private void IGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                this.ChangedRow();
            }
        }

        /// <summary>
        /// Left clicks on data cells report the new row; clicks on headers, empty space or with
        /// other buttons do not.
        /// </summary>
        private void IGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left &&
            cg.Cells.FromPoint(e.X, e.Y) != null)
            {
                this.ChangedRow();
            }
        }

        /// <summary>
        /// Reads the selection into SelectedStrategy (the first selected row, otherwise the row of
        /// the first selected cell) and announces it. With nothing selected it returns without
        /// raising anything.
        /// </summary>
        private void ChangedRow()
        {
            try
            {
                if (cg.SelectedRows.Count > 0)
                {
                    SelectedStrategy = cg.SelectedRows[0].Key;
                }

                else if (cg.SelectedCells.Count > 0)
                {
                    SelectedStrategy = cg.SelectedCells[0].RowKey;
                }
                else
                {
                    return;
                }

                if (this is StrategyBackTestingStrategyBySymbolScreen)
                {
                    ((StrategyBackTestingStrategyBySymbolScreen)this).FireEventStrategyChanged(SelectedStrategy);
                }
                else if (StrategyChanged != null)
                {
                    StrategyChanged(SelectedStrategy, Interval, Period, WatchListId, SectorId);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Set by a header click on the column that is already first in the sort and already
        /// descending. The next BeforeContentsSorted then clears the sort, so that third click
        /// leaves the rows unsorted.
        /// </summary>
        private bool ___sort = false;

        private void IGrid1_ColHdrClick(object sender, iGColHdrClickEventArgs e)
        {
            try
            {
                if (cg.SortObject.Count > 0)
                {
                    if (cg.SortObject[0].ColIndex == e.ColIndex && cg.SortObject[0].SortOrder == iGSortOrder.Descending)
                    {
                        ___sort = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void IGrid1_BeforeContentsSorted(object sender, EventArgs e)
        {
            try
            {
                // The flag is cleared before ResetSorting because that path calls cg.Sort again
                // through PublishBulkRealTimeData, which can raise this event again. The sort
                // object is emptied first so that sort has no columns to order by.
                if (___sort)
                {
                    ___sort = false;
                    cg.SortObject.Clear();
                    this.ResetSorting();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// After any sort the view scrolls back to the first row.
        /// </summary>
        private void IGrid1_AfterContentsSorted(object sender, EventArgs e)
        {
            try
            {
                if (cg.Rows.Count > 0)
                {
                    cg.Rows[0].EnsureVisible();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// A new row height of 10 pixels or more becomes the screen's stored row height and is
        /// applied to the default row and every row. Smaller values are neither stored nor copied
        /// to the other rows.
        /// </summary>
        private void IGrid1_RowHeightChanging(object sender, iGRowHeightEventArgs e)
        {
            try
            {
                if (e.Height >= 10)
                {
                    _Properties.RowHeight = e.Height;
                    cg.DefaultRow.Height = _Properties.RowHeight;
                    foreach (iGRow iGRow in cg.Rows)
                    {
                        iGRow.Height = _Properties.RowHeight;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void IGrid1_RowDividerDoubleClick(object sender, iGRowDividerDoubleClickEventArgs e)
        {
            try
            {
                // Double-clicking a row divider resets the stored height and every row to 21
                // pixels.
                _Properties.RowHeight = 21;
                cg.DefaultRow.Height = _Properties.RowHeight;
                foreach (iGRow iGRow in cg.Rows)
                {
                    iGRow.Height = _Properties.RowHeight;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Menu

        /// <summary>
        /// Menu items are kept as fields because ContextMenuSymbolOpening shows, hides and enables
        /// them each time the menu opens.
        /// </summary>
        private InternalFlatContextMenu ContextMenuColumn;
        private FlatContextMenuSubItem ContextMenuColumn_FreezeColumnItem;
        private FlatMenuStripSeparator ContextMenuColumn_ColumnsAutoResizeItem_Separator;
        private FlatContextMenuSubItem ContextMenuColumn_RemoveColumnItem;
        private FlatMenuStripSeparator ContextMenuColumn_FreezeColumnItem_Separator;
        private FlatContextMenuSubItem ContextMenuColumn_ColumnsAutoResizeItem;
        private FlatContextMenuSubItem ContextMenuSymbol_EditColumnsItem;
        private ContextMenuSymbolControl ContextMenuSymbol;
        public FlatContextMenuSubItem ContextMenuSymbol_ColumnsSettingItem;
        public FlatMenuStripSeparator ContextMenuSymbol_ColumnsSettingItem_Separator;
        public FlatContextMenuSubItem ContextMenuSymbol_AddAlert;
        private FlatContextMenuSubItem ContextMenuSymbol_AddNewStrategyItem;
        public FlatMenuStripSeparator ContextMenuSymbol_AddAlertAndStrategy_Separator;
        public FlatContextMenuSubItem ContextMenuSymbol_AddStrategyToStrategyWatch;
        public FlatMenuStripSeparator ContextMenuSymbol_AddStrategyToStrategyWatch_Separator;
        private FlatContextMenuSubItem ContextMenuSymbol_EditStrategyItem;
        private FlatContextMenuSubItem ContextMenuSymbol_CloneBuiltInStrategyItem;
        private FlatContextMenuSubItem ContextMenuSymbol_FollowStrategyItem;
        private FlatMenuStripSeparator ContextMenuSymbol_Delete_Strategies_Separator;
        private FlatContextMenuSubItem ContextMenuSymbol_ExportStrategyItem;
        private FlatContextMenuSubItem ContextMenuSymbol_ViewStrategyItem;
        private FlatMenuStripSeparator ContextMenuSymbol_Export_Strategies_Separator;
        private FlatContextMenuSubItem ContextMenuSymbol_ViewMenuSymbolItem;
        private FlatContextMenuSubItem ContextMenuSymbol_ViewMenuSymbolItem_ViewInStrategiesPerformanceItem;
        private FlatContextMenuSubItem ContextMenuSymbol_ViewMenuSymbolItem_ViewInCompaniesPerformanceItem;
        private FlatContextMenuSubItem ContextMenuSymbol_ViewMenuSymbolItem_ViewInChartItem;
        private FlatContextMenuSubItem ContextMenuSymbol_ViewMenuSymbolItem_ViewInHistoricalData;
        private FlatMenuStripSeparator ContextMenuSymbol_ViewMenuSymbolItem_Separator;
        public FlatContextMenuSubItem ContextMenuSymbol_DeleteStrategyItem;
        public FlatContextMenuSubItem ContextMenuSymbol_DeleteAllStrategiesItem;
        public FlatMenuStripSeparator ContextMenuSymbol_Delete_Separator;
        public FlatContextMenuSubItem ContextMenuSymbol_AddStrategyToStrategyWatchlist;
        public FlatContextMenuSubItem ContextMenuSymbol_AddStrategiesToStrategyWatchlist;
        public FlatMenuStripSeparator ContextMenuSymbol_Add_Separator;
        private FlatContextMenuSubItem ContextMenuSymbol_GridColorsItem;
        private FlatContextMenuSubItem ContextMenuSymbol_BackTestingPropertiesItem;
        private FlatContextMenuSubItem ContextMenuSymbol_PropertiesItem;

        #region Columns Item
        /// <summary>
        /// Builds the header menu with autofit, column selection, freeze and remove items. It is
        /// not attached to the grid; ContextMenuSymbolOpening shows it when the right click lands
        /// on the header.
        /// </summary>
        private void BuildContextMenuColumn()
        {
            try
            {
                ContextMenuColumn = new InternalFlatContextMenu();
                ContextMenuColumn.Opening += this.ContextMenuColumn_Opening;

                ContextMenuColumn_ColumnsAutoResizeItem = ContextMenuColumn.AddMenuItem(
                TextTranslation.TcTextTranslation.ArabizingFormText("Autofit column width", (int)(LanguageKeys.Menu_ChartWindow_AutoSizeWindow)),
           ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_ColumnsAutoResize,
           null, ContextMenuColumn_ColumnsAutoReSize_Click);

                ContextMenuSymbol_EditColumnsItem = ContextMenuColumn.AddMenuItem(
                        TextTranslation.TcTextTranslation.ArabizingFormText("Select Columns", (int)(LanguageKeys.Label_SelectColumns)),
                ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null,
                ContextMenuSymbol_EditColumnsItem_Click);

                ContextMenuColumn_ColumnsAutoResizeItem_Separator = ContextMenuColumn.AddSeparator();
                ContextMenuColumn_FreezeColumnItem = ContextMenuColumn.AddMenuItem(
                        TextTranslation.TcTextTranslation.ArabizingFormText("Freeze column", (int)(LanguageKeys.Menu_ChartWindow_FreezeColumnUpTo)),
                    ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_FreezeColumnImage, null,
                    this.ContextMenuColumn_FreezeColumnItem_Click);
                ContextMenuColumn_FreezeColumnItem_Separator = ContextMenuColumn.AddSeparator();
                ContextMenuColumn_RemoveColumnItem = ContextMenuColumn.AddMenuItem(
                TextTranslation.TcTextTranslation.ArabizingFormText("Delete \"$1\"", (int)(LanguageKeys.Menu_MarketWatch_DeleteSymbol)),
                ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null,
                this.ContextMenuColumn_RemoveColumnItem_Click);
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Cancels the header menu when the current column index is past the last column or the
        /// current column has no key.
        /// </summary>
        private void ContextMenuColumn_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (cg.CurColIndex >= cg.Cols.Count)
            {
                e.Cancel = true;
                return;
            }
            if (cg.Cols[cg.CurColIndex].Key == null)
            {
                e.Cancel = true;
            }
        }

        private void ContextMenuColumn_ColumnsAutoReSize_Click(object sender, System.EventArgs e)
        {
            ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Set_Columns_Autoresize);

            try
            {
                // Sizes every column to fit its content.
                cg.Cols.AutoWidth();
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void ContextMenuColumn_FreezeColumnItem_Click(object sender, System.EventArgs e)
        {
            ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Freeze_Column);

            try
            {
                iGCol column = GetContextMenuColumn();
                if (column == null)
                {
                    return;
                }

                // The freeze count includes the clicked column, so a column at Order 2 gives
                // FreezeColumnIndex 3 and display columns 0 to 2 stay fixed. The value is kept in
                // _Properties so it is saved with the screen.
                _Properties.FreezeColumnIndex = column.Order + 1;
                cg.FrozenArea.ColCount = _Properties.FreezeColumnIndex;
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void ContextMenuColumn_RemoveColumnItem_Click(object sender, System.EventArgs e)
        {
            ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Remove_Column);

            try
            {
                // Removes the current column. When its Order equals the stored FreezeColumnIndex,
                // the freeze count is reset to 4 and applied again.
                string key = cg.Cols[cg.CurColIndex].Key;
                int curOrder = cg.Cols[key].Order;
                if (key != null)
                {
                    cg.Cols.RemoveAt(cg.CurColIndex);
                    if (curOrder == _Properties.FreezeColumnIndex)
                    {
                        _Properties.FreezeColumnIndex = 4;
                        cg.FrozenArea.ColCount = _Properties.FreezeColumnIndex;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Symbol Item

        /// <summary>
        /// Opens the properties dialog on a copy of the current properties, so cancelling leaves
        /// the screen unchanged. VisibleColumns is first refreshed from the grid so the dialog sees
        /// the current order and any columns removed through the menu.
        /// </summary>
        protected virtual void ContextMenuSymbol_EditColumnsItem_Click(object sender,
                EventArgs e)
        {
            ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Edit_Columns);

            try
            {
                _Properties.VisibleColumns = GetPropertiesVisibleColumns();

                clsBackTesting_Screen_Strategy_Properties screen_Properties =
                    (clsBackTesting_Screen_Strategy_Properties)
                    TickerChartLive_Properties.clsPropertiesReadWrite.CloneProperties(_Properties);
                clsBackTesting_Screen_Strategy_Properties changedProperties = new clsBackTesting_Screen_Strategy_Properties();

                frm_Properties_StrategyBackTesting_Strategy frmStrategies = new frm_Properties_StrategyBackTesting_Strategy(screen_Properties,
                    changedProperties);
                frmStrategies.StartPosition = FormStartPosition.CenterParent;
                // The dialog opens on the tab given by arColTabDir of the freshly created
                // properties object.
                frmStrategies.CurrentTab =
                    changedProperties.arColTabDir;
                if (frmStrategies.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // After OK the dialog's result becomes the live properties. OnlyMe applies them to
                // this screen and reloads its report; any other choice writes them as the defaults
                // and notifies every strategy subscriber with them.
                _Properties = frmStrategies.Properties;

                // check changes
                if (frmStrategies.ApplyProperties == ApplyPropertiesTo.OnlyMe)
                {
                    LoadDefault(_Properties);
                }
                else
                {
                    clsProperties appPro = _Properties;
                    clsPropertiesReadWrite.WriteDefaultProperties(ref appPro);
                    cls_StrategyBackTesting_Operation.Instance.NotifyStrategiesSubscribers(_Properties);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Builds the row menu and sets it as cg's ContextMenuStrip. Items created with a null
        /// click handler (View, the two add-to-watchlist items and Column settings) only act as
        /// parents of submenus that are filled elsewhere.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            try
            {
                ContextMenuSymbol = new ContextMenuSymbolControl(175, this);
                ContextMenuSymbol.Opening += this.ContextMenuSymbolOpening;
                cg.ContextMenuStrip = ContextMenuSymbol;

                ContextMenuSymbol_ViewMenuSymbolItem = ContextMenuSymbol.AddMenuItem(
                TextTranslation.TcTextTranslation.ArabizingFormText("View", (int)(LanguageKeys.Menu_View_Horizontal)), null, null, null);

                ContextMenuSymbol_ViewMenuSymbolItem_ViewInStrategiesPerformanceItem = ContextMenuSymbol_ViewMenuSymbolItem.AddMenuSubItem(
                        TextTranslation.TcTextTranslation.ArabizingFormText("View in: strategies performance screen", (int)(LanguageKeys.Menu_View_StrategiesPerformance)),
                        null, null, ContextMenuSymbol_ViewInStrategiesPerformanceItem_Click);

                ContextMenuSymbol_ViewMenuSymbolItem_ViewInCompaniesPerformanceItem = ContextMenuSymbol_ViewMenuSymbolItem.AddMenuSubItem(
                        TextTranslation.TcTextTranslation.ArabizingFormText("View in: companies performance screen", (int)(LanguageKeys.Menu_View_CompaniesPerformance)),
                     null, null,
                    ContextMenuSymbol_ViewInCompaniesPerformanceItem_Click);

                ContextMenuSymbol_ViewMenuSymbolItem_ViewInChartItem = ContextMenuSymbol_ViewMenuSymbolItem.AddMenuSubItem(
                        TextTranslation.TcTextTranslation.ArabizingFormText("View in: chart screen", (int)(LanguageKeys.Menu_View_Chart)),
                            null, null, ContextMenuSymbol_ViewInChartItem_Click);

                ContextMenuSymbol_ViewMenuSymbolItem_ViewInHistoricalData = ContextMenuSymbol_ViewMenuSymbolItem.AddMenuSubItem(
                        TextTranslation.TcTextTranslation.ArabizingFormText("View in: historical data screen", (int)(LanguageKeys.Menu_View_HistoricalData)),
                            null, null, ContextMenuSymbol_ViewInHistoricalData_Click);
                ContextMenuSymbol_ViewMenuSymbolItem_Separator = ContextMenuSymbol.AddSeparator();

                ContextMenuSymbol_AddStrategyToStrategyWatch = ContextMenuSymbol.AddMenuItem(
                TextTranslation.TcTextTranslation.ArabizingFormText("Add to strategy watchlist", (int)(LanguageKeys.Menu_StrategiesList_AddToStrategyWatchlist)),
              ObtaRia.Main.CurrentTheme.MarketAlarms_ActionsEdit_Image, null,
                    ContextMenuSymbol_AddToStrategyWatch_Click);

                ContextMenuSymbol_AddStrategyToStrategyWatch_Separator = ContextMenuSymbol.AddSeparator();
                ContextMenuSymbol_AddAlert = ContextMenuSymbol.AddMenuItem(
                    TextTranslation.TcTextTranslation.ArabizingFormText("Add alert", (int)(LanguageKeys.Menu_MarketWatch_AddAlert)),
                    ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_AddAlertImage,
                    null, ContextMenuSymbol_AddAlert_Click);

                ContextMenuSymbol_AddNewStrategyItem = ContextMenuSymbol.AddMenuItem(
                    TextTranslation.TcTextTranslation.ArabizingFormText("Add new strategy", (int)(LanguageKeys.Menu_AlertsCenterToolsStrategy_AddAStrategy)),
                    ObtaRia.Main.CurrentTheme.AlertsCenter_Add, null,
              ContextMenuSymbol_AddNewStrategyItem_Click);

                ContextMenuSymbol_AddAlertAndStrategy_Separator = ContextMenuSymbol.AddSeparator();

                ContextMenuSymbol_EditStrategyItem = ContextMenuSymbol.AddMenuItem(
                    TextTranslation.TcTextTranslation.ArabizingFormText("Edit strategy", (int)(LanguageKeys.Menu_AlertsCenterToolsStrategy_Edit)),
                      ObtaRia.Main.CurrentTheme.AlertsCenter_Small_Edit, null,
                            ContextMenuSymbol_EditStrategyItem_Click);

                ContextMenuSymbol_CloneBuiltInStrategyItem = ContextMenuSymbol.AddMenuItem(
                TextTranslation.TcTextTranslation.ArabizingFormText("Clone strategy", (int)(LanguageKeys.Menu_AlertsCenterToolsStrategy_Clone)),
                ObtaRia.Main.CurrentTheme.Chart_InChart_Toolbar_DuplicateIcon, null,
                ContextMenuSymbol_CloneBuiltInStrategy_Click);


                // The item labelled as following a strategy runs
                // ContextMenuSymbol_DeleteFollowedStrategyItem_Click, which unfollows;
                // ContextMenuSymbolOpening shows it only for secured or followed strategies.
                ContextMenuSymbol_FollowStrategyItem = ContextMenuSymbol.AddMenuItem(
                TextTranslation.TcTextTranslation.ArabizingFormText("Follow trading strategy", (int)(LanguageKeys.Menu_Strategies_Follow)),
                ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null,
                ContextMenuSymbol_DeleteFollowedStrategyItem_Click);

                ContextMenuSymbol_Delete_Strategies_Separator = ContextMenuSymbol.AddSeparator();

                ContextMenuSymbol_ViewStrategyItem = ContextMenuSymbol.AddMenuItem(
                        TextTranslation.TcTextTranslation.ArabizingFormText("View strategy", (int)(LanguageKeys.Menu_View_HistoryTrades_BuiltInStategy)),
                        null, null, ContextMenuSymbol_ViewBuiltInStrategy_Click);

                ContextMenuSymbol_ExportStrategyItem = ContextMenuSymbol.AddMenuItem(
                        TextTranslation.TcTextTranslation.ArabizingFormText("Export trading strategy", (int)(LanguageKeys.Menu_Strategies_Export)), null, null,
                        ContextMenuSymbol_ExportStrategyItem_Click);


                ContextMenuSymbol_Export_Strategies_Separator = ContextMenuSymbol.AddSeparator();
                ContextMenuSymbol_AddStrategyToStrategyWatchlist =
                            ContextMenuSymbol.AddMenuItem(TextTranslation.TcTextTranslation.ArabizingFormText("Add to watchlist", (int)(LanguageKeys.Menu_Watchlist_AddToNewWatchlist3)), null, null, null);

                ContextMenuSymbol_AddStrategiesToStrategyWatchlist =
                    ContextMenuSymbol.AddMenuItem(TextTranslation.TcTextTranslation.ArabizingFormText("Add selection to", (int)(LanguageKeys.Menu_MarketWatchWatchlist_Add_Selection_To)), null,
                    null, null);
                ContextMenuSymbol_Add_Separator = ContextMenuSymbol.AddSeparator();



                ContextMenuSymbol_DeleteStrategyItem = ContextMenuSymbol.AddMenuItem(
                TextTranslation.TcTextTranslation.ArabizingFormText("Delete", (int)(LanguageKeys.Menu_MarketWatchWatchlist_Delete_Company)),
                ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null,
                ContextMenuSymbol_DeleteStrategyItem_Click);

                ContextMenuSymbol_DeleteAllStrategiesItem = ContextMenuSymbol.AddMenuItem(
                TextTranslation.TcTextTranslation.ArabizingFormText("Delete selection", (int)(LanguageKeys.Menu_MarketWatchWatchlist_Delete_Selection)),
                ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null,
                ContextMenuSymbol_DeleteAllStrategiesItem_Click);
                ContextMenuSymbol_Delete_Separator = ContextMenuSymbol.AddSeparator();

                ContextMenuSymbol_ColumnsSettingItem = ContextMenuSymbol.AddMenuItem(
                    TextTranslation.TcTextTranslation.ArabizingFormText("Column settings", (int)(LanguageKeys.Menu_MarketWatch_ColumnSettings)), null, null, null);
                ContextMenuSymbol_ColumnsSettingItem_Separator = ContextMenuSymbol.AddSeparator();
                // ContextMenu add exportTo item
                ContextMenuSymbol.AddItem_ExportTo(false, true);

                // grid colors
                ContextMenuSymbol_GridColorsItem = ContextMenuSymbol.AddMenuItem(
                    TextTranslation.TcTextTranslation.ArabizingFormText("Grid colors", (int)(LanguageKeys.Label_GridColors)),
                ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage,
                null, ContextMenuSymbol_GridColorsItem_Click);
                // The back-testing properties item calls the shared settings handler in
                // TcAppSharedMethods directly, not a method of this screen.
                ContextMenuSymbol_BackTestingPropertiesItem = ContextMenuSymbol.AddMenuItem(
                    TextTranslation.TcTextTranslation.ArabizingFormText("StrategyBackTesting properties", (int)(LanguageKeys.Header_BackTestingSettings)),
                     ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_BackTestingPropertiesImage, null,
                     TcAppSharedMethods.MBI_StrategyBackTesting_Settings);
                ContextMenuSymbol_PropertiesItem = ContextMenuSymbol.AddMenuItem(
                    TextTranslation.TcTextTranslation.ArabizingFormText("Properties", (int)(LanguageKeys.Menu_MarketWatch_Properties)),
                     ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null,
                     ContextMenuSymbol_PropertiesItem_Click);
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        // View in strategies performance

        private void ContextMenuSymbol_ViewInStrategiesPerformanceItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Logs the active panel and the target panel, then raises the request with the
                // current row's key; an empty key or a missing subscriber means nothing happens.
                // The other three View in handlers follow the same steps for their own panel.
                ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Symbol_Shortcut_Menu_Click, StrategyBackTestingDialog.Instance.GetActiveDockPanelName(), StrategyBackTestingDialog.Instance.GetDockPanelName(StrategyBackTestingDialog.Instance.DockPanel_StrategiesPerformance));

                // The key comes from the current row index, not from the selection, so with
                // several rows selected the focused row is the one sent.
                string selectedStrategy = cg.Rows[cg.CurRowIndex].Key;

                if (string.IsNullOrEmpty(selectedStrategy))
                {
                    return;
                }

                if (ShowStrategiesPerformanceRequested != null)
                {
                    ShowStrategiesPerformanceRequested(Interval, StrategyWatchlistID, selectedStrategy);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        // view historical data
        private void ContextMenuSymbol_ViewInHistoricalData_Click(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Symbol_Shortcut_Menu_Click, StrategyBackTestingDialog.Instance.GetActiveDockPanelName(), StrategyBackTestingDialog.Instance.GetDockPanelName(StrategyBackTestingDialog.Instance.DockPanel_StrategyHistory));

                string selectedStrategy = cg.Rows[cg.CurRowIndex].Key;

                if (string.IsNullOrEmpty(selectedStrategy))
                {
                    return;
                }

                if (ShowStrategyHistoryRequested != null)
                {
                    ShowStrategyHistoryRequested(Interval, StrategyWatchlistID, selectedStrategy);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        // view in chart

        private void ContextMenuSymbol_ViewInChartItem_Click(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Symbol_Shortcut_Menu_Click, StrategyBackTestingDialog.Instance.GetActiveDockPanelName(), StrategyBackTestingDialog.Instance.GetDockPanelName(StrategyBackTestingDialog.Instance.DockPanel_Chart));

                string selectedStrategy = cg.Rows[cg.CurRowIndex].Key;

                if (string.IsNullOrEmpty(selectedStrategy))
                {
                    return;
                }

                if (ShowChartRequested != null)
                {
                    ShowChartRequested(Interval, StrategyWatchlistID, selectedStrategy);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }


        // view in Companies Performance

        private void ContextMenuSymbol_ViewInCompaniesPerformanceItem_Click(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Symbol_Shortcut_Menu_Click, StrategyBackTestingDialog.Instance.GetActiveDockPanelName(), StrategyBackTestingDialog.Instance.GetDockPanelName(StrategyBackTestingDialog.Instance.DockPanel_CompanyPerformance));

                string selectedStrategy = cg.Rows[cg.CurRowIndex].Key;

                if (string.IsNullOrEmpty(selectedStrategy))
                {
                    return;
                }

                if (ShowComanyPerformanceRequested != null)
                {
                    ShowComanyPerformanceRequested(Interval, StrategyWatchlistID, selectedStrategy);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Export Stratgy
        /// </summary>
        private void ContextMenuSymbol_ExportStrategyItem_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Export_Strategy);

                // Without a connection the login dialog is shown instead of exporting.
                if (ApplicationStateService.Instance.IsConnectedToInternet == false)
                {
                    LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                    return;
                }

                string selectedStrategy = cg.Rows[cg.CurRowIndex].Key;
                cls_StrategyBackTesting_ImportExportStrategies.GetInstance.ExportTradingStrategy(
                    selectedStrategy);
            }
            catch (Exception ex)
            {
                // Any exception during export, including one from looking up the current row,
                // shows an error box before being logged.
                FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(
                    new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(
                    TextTranslation.TcTextTranslation.ArabizingFormText("Error exporting", (int)(LanguageKeys.MessageBoxTitle_ExportingTradingStrategies_Error)),
                        "",
                        TextTranslation.TcTextTranslation.ArabizingFormText("Error in Exporting, may no values exist", (int)(LanguageKeys.MessageBoxMessage_ExportingTradingStrategies_Error))), this,
                    false);

                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        // View built in strategies
        private void ContextMenuSymbol_ViewBuiltInStrategy_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.View_BuiltIn_Strategy);

                if (ApplicationStateService.Instance.IsConnectedToInternet == false)
                {
                    LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                    return;
                }


                string selectedStrategy = cg.Rows[cg.CurRowIndex].Key;

                // View strategy opens a modal dialog for the current row's strategy id.
                ViewStrategyBackTestingStrategyDialog viewStrategyDlg = new ViewStrategyBackTestingStrategyDialog();
                viewStrategyDlg.StrategyId = selectedStrategy;
                viewStrategyDlg.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        // Clone built in strategies
        private void ContextMenuSymbol_CloneBuiltInStrategy_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Clone_BuiltIn_Strategy);

                if (ApplicationStateService.Instance.IsConnectedToInternet == false)
                {
                    LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                    return;
                }

                string selectedStrategy = cg.Rows[cg.CurRowIndex].Key;

                // Clone opens the add/edit dialog with the current strategy set as the one to
                // copy. If the dialog reports NeedRefresh, every open screen is restarted so all
                // of them see the result.
                AddEditStrategyBackTestingStrategiesDialog addEditStrategyDlg = new AddEditStrategyBackTestingStrategiesDialog();
                addEditStrategyDlg.CloneBuiltInStrategy = selectedStrategy;
                addEditStrategyDlg.ShowDialog(this);
                if (addEditStrategyDlg.NeedRefresh)
                {
                    TcAppSharedMethods.RestartAllOpenedScreens(false);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void ContextMenuSymbol_AddAlert_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                // Same permission check as the alerts column double click; the add-alert dialog
                // opens for the current row, and alerts are refreshed only after OK.
                if (!cls_StrategyBackTesting_Operation.Instance.IsBackTesting_Allow_Watch_AddAlert)
                {
                    clsStrategyBackTestingAlertsOperation.Instance.Show_NotAllowed_AddAlert_Message();
                    return;
                }

                ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Open_StrategyBackTesting_AddAlert_Dialog_ContextMenu);

  

                AddEditStrategyBackTestingAlertDialog addEditStrategyBackTestingAlertDlg =
                    new AddEditStrategyBackTestingAlertDialog(cg.Rows[cg.CurRowIndex].Key);
                if (addEditStrategyBackTestingAlertDlg.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                clsStrategyBackTestingAlertsOperation.Instance.RefreshAlerts();
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void ContextMenuSymbol_AddToStrategyWatch_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Add_To_New_StrategiesWatchlist);
                // Hands the current row's strategy id to the dialog's shared add-to-strategy-watch
                // routine.
                StrategyBackTestingDialog.AddStrategyToStrategyWatch(cg.Rows[cg.CurRowIndex].Key);
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }


        private void ContextMenuSymbol_AddNewStrategyItem_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Add_New_Strategy);

                if (ApplicationStateService.Instance.IsConnectedToInternet == false)
                {
                    LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                    return;
                }

                // The dialog is opened with AddNewColumn set to true; a NeedRefresh result
                // restarts every open screen.
                AddEditStrategyBackTestingStrategiesDialog addEditStrategyDlg= new AddEditStrategyBackTestingStrategiesDialog();
                addEditStrategyDlg.AddNewColumn = true;
                addEditStrategyDlg.ShowDialog(this);

                if (addEditStrategyDlg.NeedRefresh)
                {
                    TcAppSharedMethods.RestartAllOpenedScreens(false);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }


        // StrategyBackTesting_Info - unfollow
        private void ContextMenuSymbol_DeleteFollowedStrategyItem_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Delete_FollowedStrategies);

                if (ApplicationStateService.Instance.IsConnectedToInternet == false)
                {
                    LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                    return;
                }

                // Unfollowing first asks a Yes/No question. On Yes the unfollow dialog runs for
                // the current row, and all open screens are restarted afterwards, whatever that
                // dialog returned.
                if (FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(
                    new FenvoVo.Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(
                    TextTranslation.TcTextTranslation.ArabizingFormText("Confirm", (int)(LanguageKeys.MessageBoxTitle_Delete)),
                    "",
                    TextTranslation.TcTextTranslation.ArabizingFormText("Are you sure you want to delete all these companies?", (int)(LanguageKeys.MessageBoxMessage_DeleteStrategyMessage))), this,
                    false) != DialogResult.Yes)
                {
                    return;
                }

                UnFollowTradingStrategyDialog dlg = new UnFollowTradingStrategyDialog(cg.Rows[cg.CurRowIndex].Key);
                dlg.ShowDialog(this);
                TcAppSharedMethods.RestartAllOpenedScreens(false);
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        // StrategyBackTesting_Info - edit
        private void ContextMenuSymbol_EditStrategyItem_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Edit_Strategy);

                if (ApplicationStateService.Instance.IsConnectedToInternet == false)
                {
                    LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                    return;
                }

                string selectedStrategy = cg.Rows[cg.CurRowIndex].Key;

                AddEditStrategyBackTestingStrategiesDialog addEditStrategyDlg = new AddEditStrategyBackTestingStrategiesDialog();
                // Edit opens the dialog with SelectedID set to the current strategy. The row menu
                // enables this item only for strategies that are not followed, not secured and not
                // indicators.
                addEditStrategyDlg.SelectedID = selectedStrategy;
                addEditStrategyDlg.ShowDialog(this);
                if (addEditStrategyDlg.NeedRefresh)
                {
                    TcAppSharedMethods.RestartAllOpenedScreens(false);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Decides which menu appears and shapes the row menu for the current state. A right click
        /// on the header shows the column menu instead. Otherwise items are shown or hidden
        /// according to whether several rows or cells are selected, whether the grid has rows,
        /// which panel is active and whether the strategy watchlist is user-made.
        /// </summary>
        private void ContextMenuSymbolOpening(object sender,
                System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // check if we should show column menu
                if (cg.Header.Rows.FromY(cg.MouseLocation.Y) != null)
                {
                    // For a header click the shared column-setting items are placed in the header
                    // menu, that menu is shown at the mouse position, and the row menu is
                    // cancelled.
                    MoveItemsFromSymbolMenuToColumnsMenu();

                    ContextMenuColumn.Show(cg, cg.MouseLocation);
                    e.Cancel = true;
                    return;
                }

                bool bIsMultiselect = false;
                // Multiselect means more than one selected row or more than one selected cell; two
                // cells in the same row also count.
                if (cg.SelectedRows != null && cg.SelectedRows.Count > 1)
                {
                    bIsMultiselect = true;
                }
                else if (cg.SelectedCells != null && cg.SelectedCells.Count > 1)
                {
                    bIsMultiselect = true;
                }
                ContextMenuSymbol_ViewMenuSymbolItem.Visible = (!bIsMultiselect) && cg.Rows.Count > 0;
                ContextMenuSymbol_ViewMenuSymbolItem_Separator.Visible = (!bIsMultiselect) && cg.Rows.Count > 0;

                // Each View in target is hidden when its panel is the active one, so the menu
                // never offers the panel already on display.
                DockPanel activeDockPanel = StrategyBackTestingDialog.Instance.GetActiveDockPanel();

                ContextMenuSymbol_ViewMenuSymbolItem_ViewInStrategiesPerformanceItem.Visible =
                      activeDockPanel.GetType() != typeof(StrategiesPerformanceDockPanelControl);
                ContextMenuSymbol_ViewMenuSymbolItem_ViewInCompaniesPerformanceItem.Visible =
                     activeDockPanel.GetType() != typeof(CompanyPerformanceDockPanelControl);
                ContextMenuSymbol_ViewMenuSymbolItem_ViewInChartItem.Visible =
                     activeDockPanel.GetType() != typeof(ChartDockPanelControl);
                ContextMenuSymbol_ViewMenuSymbolItem_ViewInHistoricalData.Visible =
                     activeDockPanel.GetType() != typeof(StrategyHistoryDockPanelControl);


                ContextMenuSymbol_AddStrategyToStrategyWatch.Visible = (!bIsMultiselect) && cg.Rows.Count > 0;
                ContextMenuSymbol_AddStrategyToStrategyWatch_Separator.Visible = (!bIsMultiselect) && cg.Rows.Count > 0;

                ContextMenuSymbol_AddAlert.Visible = (!bIsMultiselect) && cg.Rows.Count > 0;

                ContextMenuSymbol_AddNewStrategyItem.Visible = !bIsMultiselect;
                ContextMenuSymbol_AddAlertAndStrategy_Separator.Visible = !bIsMultiselect;

                ContextMenuSymbol_AddStrategyToStrategyWatchlist.Visible = (!bIsMultiselect) && cg.Rows.Count > 0;
                ContextMenuSymbol_AddStrategiesToStrategyWatchlist.Visible = bIsMultiselect && cg.Rows.Count > 0;

                ContextMenuSymbol_Add_Separator.Visible = cg.Rows.Count > 0;

                // delete menu
                bool bIsUserMadeWatchlist = cls_StrategiesWatchlistOperation.Instance.IsUserMade(StrategyWatchlistID);

                // Delete items appear only for a user-made strategy watchlist, because deleting
                // removes strategies from that list. Single and multiple selections get separate
                // items that run the same handler.
                ContextMenuSymbol_DeleteStrategyItem.Visible = bIsUserMadeWatchlist && (!bIsMultiselect) && cg.Rows.Count > 0;
                ContextMenuSymbol_DeleteAllStrategiesItem.Visible = bIsUserMadeWatchlist && (bIsMultiselect) && cg.Rows.Count > 0;
                ContextMenuSymbol_Delete_Separator.Visible = bIsUserMadeWatchlist && cg.Rows.Count > 0;

                ContextMenuSymbol_ColumnsSettingItem.Visible = !bIsMultiselect;
                ContextMenuSymbol_ColumnsSettingItem_Separator.Visible = !bIsMultiselect;

                ContextMenuSymbol_BackTestingPropertiesItem.Visible = !bIsMultiselect;
                ContextMenuSymbol_GridColorsItem.Visible = !bIsMultiselect;

                ContextMenuSymbol_PropertiesItem.Visible = !bIsMultiselect;

                // The watchlist submenus are rebuilt, and the column-setting items are placed back
                // under Column settings, before the menu is shown.
                LoadAvailableWatchlists();
                this.MoveItemsFromColumnsMenuToSymbolMenu();

                ContextMenuSymbol_EditStrategyItem.Visible = !bIsMultiselect;
                ContextMenuSymbol_ViewStrategyItem.Visible = !bIsMultiselect;
                ContextMenuSymbol_ExportStrategyItem.Visible = !bIsMultiselect;


                ContextMenuSymbol_CloneBuiltInStrategyItem.Visible = !bIsMultiselect;
                ContextMenuSymbol_FollowStrategyItem.Visible = false;

                // Strategy actions start disabled and are enabled below only when the current
                // row's strategy is known; with no rows or an unknown strategy they stay disabled
                // and the follow item stays hidden.
                ContextMenuSymbol_EditStrategyItem.Enabled = false;
                ContextMenuSymbol_CloneBuiltInStrategyItem.Enabled = false;
                ContextMenuSymbol_ViewStrategyItem.Enabled = false;
                ContextMenuSymbol_ExportStrategyItem.Enabled = false;

                if (cg.Rows.Count > 0)
                {
                    string strategyId = cg.Rows[cg.CurRowIndex].Key;
                    cls_BackTesting_Info info = cls_StrategyBackTesting_Operation.Instance.GetStrategy(strategyId);
                    if (info != null)
                    {
                        bool bIsIndicator = info.StrategyType == StrategyType.Indicator;

                        // Edit needs a strategy that is not followed, not secured and not an
                        // indicator. Clone and view need it not secured. Export needs it not
                        // secured, not followed and not an indicator. The follow item shows for
                        // secured or followed strategies. All of these also need a single
                        // selection.
                        ContextMenuSymbol_EditStrategyItem.Enabled = info.IsFollowedStrategy == false && info.IsSecured == false && bIsMultiselect == false && bIsIndicator == false;
                        ContextMenuSymbol_CloneBuiltInStrategyItem.Enabled = info.IsSecured == false && bIsMultiselect == false && cg.Rows.Count > 0;
                        ContextMenuSymbol_ViewStrategyItem.Enabled = info.IsSecured == false && bIsMultiselect == false && cg.Rows.Count > 0;
                        ContextMenuSymbol_FollowStrategyItem.Visible = (info.IsSecured || info.IsFollowedStrategy) && bIsMultiselect == false && cg.Rows.Count > 0;
                        ContextMenuSymbol_ExportStrategyItem.Enabled = info.IsSecured == false && info.IsFollowedStrategy == false && bIsIndicator == false && bIsMultiselect == false && cg.Rows.Count > 0;
                    }
                }

                ContextMenuSymbol_Delete_Strategies_Separator.Visible = !bIsMultiselect;
                ContextMenuSymbol_Export_Strategies_Separator.Visible = !bIsMultiselect;
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Places the column-setting submenu items into the header menu, but only when that menu
        /// has no items yet. MoveItemsFromColumnsMenuToSymbolMenu places them back under Column
        /// settings when the row menu opens, so one set of item objects serves both menus.
        /// </summary>
        private void MoveItemsFromSymbolMenuToColumnsMenu()
        {
            try
            {
                if (ContextMenuColumn.MenuItems.Count == 0)
                {
                    ToolStripItem[] items = new ToolStripItem[ContextMenuSymbol_ColumnsSettingItem.MenuItems.Count()];
                    int iIndex = 0;
                    foreach (ToolStripItem mnMenuItem in ContextMenuSymbol_ColumnsSettingItem.MenuItems.getDropDownItems())
                    {
                        items[iIndex++] = mnMenuItem;
                    }

                    ContextMenuColumn.MenuItems.AddRange(items);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        // Move items from column menu to symbol menu
        private void MoveItemsFromColumnsMenuToSymbolMenu()
        {
            try
            {
                // The reverse of MoveItemsFromSymbolMenuToColumnsMenu, run only when Column
                // settings currently has no items.
                if (ContextMenuSymbol_ColumnsSettingItem.MenuItems.Count() == 0)
                {
                    ToolStripItem[] menuItem = new ToolStripItem[ContextMenuColumn.MenuItems.Count];
                    int iIndex = 0;
                    foreach (ToolStripItem mnMenuItem in ContextMenuColumn.MenuItems)
                    {
                        menuItem[iIndex++] = mnMenuItem;
                    }

                    ContextMenuSymbol_ColumnsSettingItem.MenuItems.AddRange(menuItem);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void ContextMenuSymbol_GridColorsItem_Click(
                object sender, EventArgs e)
        {
            // Opens the application-wide grid colors screen; those colors reach this grid through
            // LoadProperties and CellDynamicFormatting.
            TcAppSharedMethods.OpenGridColorsPropertiesScreen();
        }

        /// <summary>
        /// Same flow as ContextMenuSymbol_EditColumnsItem_Click, except that no starting tab is
        /// chosen: refresh VisibleColumns, edit a clone, then apply to this screen only or save as
        /// defaults and notify subscribers.
        /// </summary>
        protected virtual void ContextMenuSymbol_PropertiesItem_Click(object sender,
                    System.EventArgs e)
        {
            ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Open_Screen_Properties_Dialog);

            try
            {
                _Properties.VisibleColumns = this.GetPropertiesVisibleColumns();
                clsBackTesting_Screen_Strategy_Properties screen_Properties =
                    (clsBackTesting_Screen_Strategy_Properties) TickerChartLive_Properties.clsPropertiesReadWrite.CloneProperties(_Properties);
                clsBackTesting_Screen_Strategy_Properties changedProperties = new clsBackTesting_Screen_Strategy_Properties();

                frm_Properties_StrategyBackTesting_Strategy frm_Properties_StrategyBackTesting_Strategy = new frm_Properties_StrategyBackTesting_Strategy(screen_Properties,
                    changedProperties);
                frm_Properties_StrategyBackTesting_Strategy.StartPosition = FormStartPosition.CenterParent;
                if (frm_Properties_StrategyBackTesting_Strategy.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                _Properties = frm_Properties_StrategyBackTesting_Strategy.Properties;

                // check changes
                if (frm_Properties_StrategyBackTesting_Strategy.ApplyProperties == ApplyPropertiesTo.OnlyMe)
                {
                    LoadDefault(_Properties);
                }
                else
                {
                    clsProperties appPro = _Properties;
                    clsPropertiesReadWrite.WriteDefaultProperties(ref appPro);
                    cls_StrategyBackTesting_Operation.Instance.NotifyStrategiesSubscribers(_Properties);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Rebuilds the single-strategy and multi-selection add-to-watchlist submenus each time the
        /// menu opens, from all available strategy watchlists except the one being viewed. Each
        /// submenu ends with a Create new watchlist item.
        /// </summary>
        private void LoadAvailableWatchlists()
        {
            try
            {
                // The size of the first existing item is saved before clearing and reused for the
                // new items; on the first build there is none, and Size.Empty leaves sizing to the
                // menu.
                Size size = Size.Empty;
                if (ContextMenuSymbol_AddStrategyToStrategyWatchlist.MenuItems.Count() > 0)
                {
                    size = ContextMenuSymbol_AddStrategyToStrategyWatchlist.MenuItems.getAt(0).Size;
                }

                ContextMenuSymbol_AddStrategyToStrategyWatchlist.MenuItems.Clear();
                ContextMenuSymbol_AddStrategiesToStrategyWatchlist.MenuItems.Clear();
                List<clsStrategyWatchlistInfo> lstWatchlists = cls_StrategiesWatchlistOperation.Instance.GetAllAvailableWatchlists();
                FlatContextMenuSubItem fmiTmp = null;

                foreach (clsStrategyWatchlistInfo mi in lstWatchlists)
                {
                    if (mi.WatchlistID == StrategyWatchlistID)
                    {
                        continue;
                    }

                    // Two separate items are created for each watchlist, one per submenu; each
                    // carries the watchlist id in Tag for the shared click handler.
                    fmiTmp = new FlatContextMenuSubItem();
                    fmiTmp.ItemText = mi.WatchlistName;
                    fmiTmp.Tag = mi.WatchlistID;
                    fmiTmp.TextColor =
                        ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                    fmiTmp.HoverTextColor =
                        ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                    fmiTmp.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                    fmiTmp.ItemImage =
                        ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
                    fmiTmp.ItemHoverImage =
                        ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;

                    fmiTmp.Click += this.ContextMenuSymbol_AddCompanyToWatchlist_Click;

                    if (size != Size.Empty)
                    {
                        fmiTmp.Size = size;
                    }

                    ContextMenuSymbol_AddStrategyToStrategyWatchlist.MenuItems.Add(fmiTmp);

                    fmiTmp = new FlatContextMenuSubItem();
                    fmiTmp.ItemText = mi.WatchlistName;
                    fmiTmp.Tag = mi.WatchlistID;
                    fmiTmp.TextColor =
                        ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                    fmiTmp.HoverTextColor =
                        ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                    fmiTmp.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                    fmiTmp.ItemImage =
                        ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
                    fmiTmp.ItemHoverImage =
                        ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;

                    fmiTmp.Click += this.ContextMenuSymbol_AddCompanyToWatchlist_Click;

                    if (size != Size.Empty)
                    {
                        fmiTmp.Size = size;
                    }

                    ContextMenuSymbol_AddStrategiesToStrategyWatchlist.MenuItems.Add(fmiTmp);
                }

                // The separator before the create item is added only when at least one watchlist
                // was listed.
                if (ContextMenuSymbol_AddStrategyToStrategyWatchlist.MenuItems.Count() > 0)
                {
                    ContextMenuSymbol_AddStrategyToStrategyWatchlist.AddSeparator();
                    ContextMenuSymbol_AddStrategiesToStrategyWatchlist.AddSeparator();
                }

                fmiTmp = new FlatContextMenuSubItem();
                fmiTmp.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Create new watchlist", (int)(LanguageKeys.Menu_MarketWatch_CreateNewWatchlist));
                // The create item's Tag is null, while watchlist items carry an id; the click
                // handler sends an empty converted tag to AddStrategiesToNewWatchlist.
                fmiTmp.Tag = null;
                fmiTmp.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                fmiTmp.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                fmiTmp.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                fmiTmp.ItemImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
                fmiTmp.ItemHoverImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;

                fmiTmp.Click += this.ContextMenuSymbol_AddCompanyToWatchlist_Click;
                ContextMenuSymbol_AddStrategyToStrategyWatchlist.MenuItems.Add(fmiTmp);

                // secondary menu
                fmiTmp = new FlatContextMenuSubItem();
                fmiTmp.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Create new watchlist", (int)(LanguageKeys.Menu_MarketWatch_CreateNewWatchlist));
                fmiTmp.Tag = null;
                fmiTmp.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                fmiTmp.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                fmiTmp.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                fmiTmp.ItemImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
                fmiTmp.ItemHoverImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;

                fmiTmp.Click += this.ContextMenuSymbol_AddCompanyToWatchlist_Click;
                ContextMenuSymbol_AddStrategiesToStrategyWatchlist.MenuItems.Add(fmiTmp);
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        // context menu item click
        private void ContextMenuSymbol_AddCompanyToWatchlist_Click(object sender,
                EventArgs e)
        {
            try
            {
                ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Add_StrategiesToWatchlist);

                // The clicked item's Tag gives the target watchlist id. Strategy keys are gathered
                // from the visible selected rows or, when no rows are selected, from the rows of
                // the selected cells, each key once; three selected cells in one row give a single
                // key.
                FlatContextMenuSubItem fmiTemp = (FlatContextMenuSubItem)sender;
                if (fmiTemp == null)
                {
                    return;
                }

                string watchlistID = ConversionUtils.ToString(fmiTemp.Tag);

                List<string> symbolList = new List<string>();
                if (cg.SelectedRows.Count > 0)
                {
                    foreach (iGRow iGRow in cg.SelectedRows)
                    {
                        if (iGRow.Visible)
                        {
                            string symbolName = iGRow.Key;
                            if (!symbolList.Contains(symbolName))
                            {
                                symbolList.Add(symbolName);
                            }
                        }
                    }
                }
                else if (cg.SelectedCells.Count > 0)
                {
                    foreach (iGCell iGCell in cg.SelectedCells)
                    {
                        string symbolName = iGCell.RowKey;
                        if (!symbolList.Contains(symbolName))
                        {
                            symbolList.Add(symbolName);
                        }
                    }
                }

                // With nothing selected, the current row's key is used if it is not blank; if
                // there is still no key, nothing is added.
                if (symbolList.Count < 1)
                {
                    string focussedSymbol = cg.Rows[cg.CurRowIndex].Key;
                    if (focussedSymbol != null && focussedSymbol.Trim() != "")
                    {
                        symbolList.Add(focussedSymbol);
                    }
                }

                if (symbolList.Count < 1)
                {
                    return;
                }


                // check if its new watchlist
                if (watchlistID == "")
                {
                    // An empty id creates a new strategy watchlist holding the keys; any other id
                    // appends them to that watchlist.
                    cls_StrategiesWatchlistOperation.AddStrategiesToNewWatchlist(symbolList);
                }
                else
                {
                    cls_StrategiesWatchlistOperation.Instance.AppendWatchlistStrategies(watchlistID, symbolList);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Deleting a multiple selection runs the single delete handler, which already gathers
        /// every selected row.
        /// </summary>
        public void ContextMenuSymbol_DeleteAllStrategiesItem_Click(object sender, EventArgs e)
        {
            ContextMenuSymbol_DeleteStrategyItem_Click(sender, e);
        }

        /// <summary>
        /// Gathers the selected strategy keys the same way as the add-to-watchlist handler, but
        /// without the visibility check on rows. It then removes their rows from the grid and
        /// deletes them from the current strategy watchlist.
        /// </summary>
        public void ContextMenuSymbol_DeleteStrategyItem_Click(object sender, EventArgs e)
        {
            ServerLogger.ServerLogger.Instance.LogAction(ServerLogMessageType.Delete_Strategy);

            try
            {
                List<string> symbolList = new List<string>();

                // if more than a row selected
                if (cg.SelectedRows.Count > 0)
                {
                    foreach (iGRow iGRow in cg.SelectedRows)
                    {
                        string symbolName = iGRow.Key;
                        if (!symbolList.Contains(symbolName))
                        {
                            symbolList.Add(symbolName);
                        }
                    }
                }
                else if (cg.SelectedCells.Count > 0)
                {
                    foreach (iGCell iGCell in cg.SelectedCells)
                    {
                        string symbolName = iGCell.RowKey;
                        if (!symbolList.Contains(symbolName))
                        {
                            symbolList.Add(symbolName);
                        }
                    }
                }

                if (symbolList.Count < 1)
                {
                    string focussedSymbol = cg.Rows[cg.CurRowIndex].Key;
                    if (focussedSymbol != null && focussedSymbol.Trim() != "")
                    {
                        symbolList.Add(focussedSymbol);
                    }
                }

                if (symbolList.Count < 1)
                {
                    return;
                }

                // Grid rows are removed first, then the strategy watchlist is updated with the
                // same keys.
                DeleteStrategy(symbolList);
                cls_StrategiesWatchlistOperation.Instance.DeleteStrategyFromWatchlist(StrategyWatchlistID, symbolList);
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #endregion

        #region Pinting
        public void PrintScreen()
        {
            PrintWindow();
        }

        /// <summary>
        /// Prints the whole grid with the ScrollAll style; the preview below uses the same style.
        /// </summary>
        public override void PrintWindow()
        {
            try
            {
                iGPrintManager.PrintingStyle = iGPrintingStyle.ScrollAll;
                iGPrintManager.Print(cg);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        public override void PrintPreviewWindow()
        {
            try
            {
                iGPrintManager.PrintingStyle = iGPrintingStyle.ScrollAll;
                iGPrintManager.PrintPreview(cg);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        public void PrintPreviewScreen()
        {
            PrintPreviewWindow();
        }
        #endregion
        #region Links
        public void UpdateAutoLinkScreen(string symbol)
        {
        }

        /// <summary>
        /// Reset reloads the report with the current interval, period, watchlist and sector.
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
        }
        #endregion

        #region IContextMenuInfo Members

        public string GetActiveSymbol()
        {
            return null;
        }

        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLinkColor.None;
        }

        /// <summary>
        /// Returns a one-element list holding GetCompanySymbol's result, which is null on this
        /// screen.
        /// </summary>
        public System.Collections.Generic.List<string> GetSelectedSymbols()
        {
            return new System.Collections.Generic.List<string> { GetCompanySymbol() };
        }

        public string GetCompanySymbol()
        {
            return null;
        }

        public string GetCompanyPrice()
        {
            return null;
        }

        public String GetWatchListID()
        {
            return WatchListId;
        }

        public CustomGrid GetGrid()
        {
            return cg;
        }

        #endregion
        #region ISelectedWatchlistID Members

        public void SelectWatchlist(String watchlistID)
        {
        }
        #endregion

        /// <summary>
        /// Disposes the designer container; the grid and the loading panel are child controls and
        /// are disposed by the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the component container, sets font-based autoscaling and the form text, and
        /// hooks Disposed to OnDisposed so the subscriber registration is undone.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "StrategyBackTestingStrategyScreen";
            this.Disposed += new System.EventHandler(this.OnDisposed);
        }
    
        /// <summary>
        /// Makes the grid and the loading panel, both filling the window, and wires the grid's
        /// events to the screen's handlers.
        /// </summary>
        private void InitDesigner()
        {
            cls_LoadingPanel = new CustomLoadingPanel();
            cg = new CustomGrid();
            cg.CellDynamicFormatting += CustomIGrid_CellDynamicFormatting;
            cg.CustomDrawCellForeground += IGrid1_CustomDrawCellForeground;
            cg.CustomDrawColHdrBackground += IGrid1_CustomDrawColHdrBackground;
            cg.CustomDrawColHdrForeground += IGrid1_CustomDrawColHdrForeground;
            cg.MouseDoubleClick += IGrid1_MouseDoubleClick;
            cg.KeyUp += IGrid1_KeyUp;
            cg.MouseDown += IGrid1_MouseDown;
            cg.ColHdrClick += IGrid1_ColHdrClick;
            cg.BeforeContentsSorted += IGrid1_BeforeContentsSorted;
            cg.AfterContentsSorted += IGrid1_AfterContentsSorted;
            cg.RowHeightChanging += IGrid1_RowHeightChanging;
            cg.RowDividerDoubleClick += IGrid1_RowDividerDoubleClick;

            ((System.ComponentModel.ISupportInitialize)cg).BeginInit();
            SuspendLayout();

            cls_LoadingPanel.Location = new Point(0, 0);
            cls_LoadingPanel.Dock = DockStyle.Fill;

            cg.Dock = DockStyle.Fill;
            cg.Location = new Point(0, 0);
            cg.Name = "cg";
            // MultiExtended selection lets users pick several rows or cells, which the row menu
            // treats as a multiselect.
            cg.RowHeader.Visible = true;
            cg.RowHeader.Width = 19;
            cg.SelectionMode = iGSelectionMode.MultiExtended;
            cg.ShowHorizontalGridlines = true;
            cg.Size = new Size(1020, 750);
            cg.TabIndex = 0;

            ((System.ComponentModel.ISupportInitialize)cg).EndInit();

            BackColor = Main.CurrentTheme.ChildForm_BackColor;
            Controls.Add(cls_LoadingPanel);
            Controls.Add(cg);
            ResumeLayout();
        }
    }
}
