/*
 * Shows back-testing strategies in a one-column grid and lets the user send the selected strategy
 * to other panels or act on it from a context menu. The caller sets StrategyWatchlistId and
 * Interval, then Reset, StrategyTypeChanged or ResetSort rebuild the rows through
 * LoadWatchlistStrategiesList, keying each row by strategy identifier. A row change goes through
 * ChangedRow, which records the key in _SelectedStrategy and raises StrategyChanged. The
 * SelectedStrategy setter and each reload read the same field to restore the selection. The menu
 * is built once in BuildContextMenuSymbol, and ContextMenuSymbolOpening refreshes its visibility,
 * enabled states and watchlist targets every time it opens.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Views.Controls.BackTesting;
using TickerChartLive.Services.BackTesting;
using System.Web;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using ChartControl4;
using ObtaRia;
using static ObtaRia.Main;
using Common;
using Common.ServerLogger;

#endregion
namespace TickerChartLive.Views.Dialogs.BackTesting
{
    /// <summary>
    /// Grid dialog for one strategy watchlist. The watchlist is chosen by the StrategyWatchlistId
    /// string, and only strategies whose DataInterval equals Interval are shown.
    /// </summary>
    public class StrategyBackTestingStrategyWatchlistDialog : BackTestingWatchlistBaseDialog
    {
        #region Constructor

        public StrategyBackTestingStrategyWatchlistDialog()
        {
        }

        #endregion
        /// <summary>
        /// Raised by ChangedRow with the selected row key. ChangedRow returns early when nobody
        /// subscribes, so _SelectedStrategy is then left unchanged.
        /// </summary>
        public event StrategyBackTesting_Strategy_StrategyChangedEventHandler StrategyChanged;
        public event StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler StrategyLoadReportRequested;
        /// <summary>
        /// The four "show ... requested" events pass the current Interval, StrategyWatchlistId and
        /// the strategy key to whichever panel the host wires up.
        /// </summary>
        public event ShowStrategiesPerformanceRequestedEventHandler ShowStrategiesPerformanceRequested;
        public event ShowComanyPerformanceRequestedEventHandler ShowComanyPerformanceRequested;
        public event ShowStrategyHistoryRequestedEventHandler ShowStrategyHistoryRequested;
        public event ShowChartRequestedEventHandler ShowChartRequested;

        /// <summary>
        /// Always returns null, so this dialog gives the base class no watchlist id. The strategy
        /// watchlist id lives in StrategyWatchlistId.
        /// </summary>
        public override string GetWatchlistID()
        {
            return null;
        }

        #region Current properties

        /// <summary>
        /// Uses CustomTitle when it has text. When CustomTitle is null or empty, it falls back to
        /// the translated default title from GetWindowTitle.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            var windowTitleInfo = new WindowTitleInfo();
            windowTitleInfo.Title = new WindowTitleTextItem(CustomTitle);
            if (string.IsNullOrEmpty(windowTitleInfo.Title.Text))
            {
                windowTitleInfo.Title = new WindowTitleTextItem(GetWindowTitle());
            }

            return windowTitleInfo;
        }

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("Strategy wishlist", 9);
        }
        /// <summary>
        /// The setter stores the key before checking the grid, even when no row has that key. A
        /// later LoadWatchlistStrategiesList still selects that row if it appears. When the row
        /// exists, the setter moves the current row, selects it and calls ChangedRow so
        /// StrategyChanged fires.
        /// </summary>
        public string SelectedStrategy
        {
            get { return _SelectedStrategy; }
            set
            {
                _SelectedStrategy = value;
                if (string.IsNullOrEmpty(value)) return;
                if (gridWatchlist.Rows.KeyExists(value) == false) return;
                gridWatchlist.CurRow = gridWatchlist.Rows[value];
                gridWatchlist.Rows[value].Selected = true;
                ChangedRow();
            }
        }
        /// <summary>
        /// Compared with each strategy's DataInterval during loading. It must be set before Reset,
        /// or only strategies whose interval equals the current value (possibly null) are listed.
        /// </summary>
        private string interval;
        public string Interval
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return interval;
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                interval = value;
            }
        }
        /// <summary>
        /// Selects which strategies are loaded. Its value picks a user-made list, a type filter
        /// ("-3", "-4"), an indicator pattern ("-5:" prefix), or no type filter ("-1", "-2"). It is
        /// also passed out with every show-requested event.
        /// </summary>
        private string strategyWatchlistId;
        public string StrategyWatchlistId
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return strategyWatchlistId;
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set
            {
                strategyWatchlistId = value;
            }
        }

        #endregion
        #region Initialize grid

        /// <summary>
        /// Adds the single title column, taking its caption, width and font choice from the
        /// available-columns service. If this throws, the error is only logged and the grid has no
        /// columns, which DoResize and loading then run against.
        /// </summary>
        protected override void InitGrid()
        {
            try
            {
                var colInfo = AvailableColumnsService.Instance.GetColumnInfo(Consts.StrategiesWatchlistTitleColumn, true);
                var titleCol = gridWatchlist.AddDefaultColumn(Consts.StrategiesWatchlistTitleColumn, colInfo.Caption,
                    colInfo.Width, colInfo.NeedNumbersFont, true, false);

                titleCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                titleCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
                // A minimum width of 100 keeps the title readable when DoResize divides a narrow
                // dialog among the columns.
                titleCol.MinWidth = 100;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion
        #region Sorting

        /// <summary>
        /// Clears the sort settings, then rebuilds the rows so the Sort call inside
        /// LoadWatchlistStrategiesList runs against the cleared sort object.
        /// </summary>
        protected override void ResetSort()
        {
            gridWatchlist.SortObject.Clear();
            LoadWatchlistStrategiesList(StrategyWatchlistId);
        }

        #endregion

        #region LoadWatchlistStrategiesList
        /// <summary>
        /// Rebuilds the grid from scratch: it clears all rows and walks every strategy from
        /// GetAllStrategies. Each strategy must pass the watchlist filter and then the interval
        /// filter to get a row. Afterwards it sorts, restores or picks a selection, and resizes
        /// columns. DoResize runs from the finally block, so columns are sized even when loading
        /// throws.
        /// </summary>
        private void LoadWatchlistStrategiesList(string strategyWatchlistID)
        {
            try
            {
                gridWatchlist.Rows.Clear();

                // Stays null unless the id belongs to a user-made watchlist. Any id that reaches
                // the user-list branch without a member list therefore shows no rows.
                List<string> watchListStrategies = null;

                if (cls_StrategiesWatchlistOperation.Instance.IsUserMade(strategyWatchlistID))
                {
                    watchListStrategies = cls_StrategiesWatchlistOperation.Instance.WatchlistStrategies(strategyWatchlistID);
                }



                foreach (cls_BackTesting_Info strategy in cls_StrategyBackTesting_Operation.Instance.GetAllStrategies().Values)
                {
                    // For "-1" and "-2" the whole type and membership block is skipped, so only
                    // the interval filter applies. For example, with id "-1" and Interval "D",
                    // every strategy with DataInterval "D" is listed.
                    if (strategyWatchlistID != "-1" && strategyWatchlistID != "-2")
                    {
                        // "-3" keeps only Fundamental strategies and "-4" keeps only Technical
                        // ones; every other type is skipped with continue.
                        if (strategyWatchlistID == "-3")
                        {
                            if (strategy.StrategyType != StrategyType.Fundamental)
                                continue;
                        }
                        else if (strategyWatchlistID == "-4")
                        {
                            if (strategy.StrategyType != StrategyType.Technical)
                                continue;
                        }
                        else
                        {
                            // This branch reads the StrategyWatchlistId property rather than the
                            // parameter. Every caller shown passes that property, so both hold the
                            // same value. For "-5:ABC" the pattern is "ABC", and a strategy stays
                            // only if its unique-indicator collection contains that pattern.
                            if (StrategyWatchlistId.StartsWith("-5:"))
                            {
                                string pattern = StrategyWatchlistId.Replace("-5:", "");
                                if (!cls_StrategyBackTesting_Operation.GetUniqueIndicatorInBackTestingInfo(strategy).Contains(pattern))
                                    continue;
                            }
                            else
                            {
                                // Any other id is treated as a member list. A strategy is kept
                                // only when its identifier appears in the list returned for a
                                // user-made watchlist.
                                if (watchListStrategies == null)
                                    continue;

                                if (!watchListStrategies.Contains(strategy.Identifier))
                                    continue;
                            }

                        }
                    }

                    // The interval check runs after the watchlist filters and applies to every id,
                    // including "-1" and "-2".
                    if (Interval != strategy.DataInterval) continue;

                    var iGRow = gridWatchlist.Rows.Add();
                    // The row key is the strategy identifier. SelectedStrategy, ChangedRow,
                    // DeleteStrategy and every menu handler look rows up by this key.
                    iGRow.Key = strategy.Identifier;
                    // The displayed title comes from GetStrategyTitle. When GlobalFlags.IsArabic
                    // is set, it is passed through the right-to-left helper first.
                    iGRow.Cells[Consts.StrategiesWatchlistTitleColumn].Value = Common.TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(strategy.Identifier));
                }

                gridWatchlist.Sort();
                // An empty grid returns here, so no row is selected and StrategyChanged is not
                // raised.
                if (gridWatchlist.Rows.Count <= 0) return;
                // If the remembered strategy is still listed, it is selected again without calling
                // ChangedRow, so StrategyChanged does not fire. Otherwise the first row after
                // sorting is selected and ChangedRow announces it.
                if (!string.IsNullOrEmpty(_SelectedStrategy)
                    && gridWatchlist.Rows.KeyExists(_SelectedStrategy))
                {
                    gridWatchlist.Rows[_SelectedStrategy].Selected = true;
                }
                else
                {
                    gridWatchlist.Rows[0].Selected = true;
                    ChangedRow();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                DoResize();
            }
        }
        #endregion
        #region StrategyTypeChanged

        /// <summary>
        /// Reloads with the current watchlist id and interval. The call is wrapped in its own try
        /// block, though LoadWatchlistStrategiesList already logs its own errors.
        /// </summary>
        public void StrategyTypeChanged()
        {
            try
            {
                LoadWatchlistStrategiesList(StrategyWatchlistId);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Relationships

        /// <summary>
        /// Splits the dialog width evenly across the columns and gives the leftover pixels to the
        /// last column. The vertical scrollbar width is subtracted first when it shows. With no
        /// columns it returns before dividing, which avoids a division by zero.
        /// </summary>
        protected override void DoResize()
        {
            try
            {
                if (gridWatchlist.Cols.Count < 1) return;
                int totalWidth = Width;
                if (gridWatchlist.VScrollBar.Visible)
                {
                    totalWidth -= gridWatchlist.VScrollBar.Width;
                }
                // The decimal division followed by Floor rounds down. For example, Width 305 with
                // no scrollbar and 3 columns gives floor(305 / 3) = 101.
                int columnWidth = (int)Math.Floor(totalWidth / (decimal)gridWatchlist.Cols.Count);
                // Adds the remainder to one normal width: 101 + 305 - 101 * 3 = 103. The columns
                // then sum exactly to 101 + 101 + 103 = 305.
                int remainWidth = columnWidth + totalWidth - columnWidth * gridWatchlist.Cols.Count;

                for (int i = 0; i < gridWatchlist.Cols.Count; i++)
                {
                    // Hidden columns are skipped here but still count in the division above. If
                    // the last column is hidden, the remainder width is not assigned to any
                    // column.
                    if (!gridWatchlist.Cols[i].Visible)
                        continue;
                    if (i == gridWatchlist.Cols.Count - 1)
                    {
                        gridWatchlist.Cols[i].Width = remainWidth;
                    }
                    else
                    {
                        gridWatchlist.Cols[i].Width = columnWidth;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Current Event

        /// <summary>
        /// Publishes the first selected row's key as the current strategy. The key is stored in
        /// _SelectedStrategy before the event fires, so handlers that read SelectedStrategy see the
        /// new value.
        /// </summary>
        protected override void ChangedRow()
        {
            try
            {
                if (StrategyChanged == null) return;
                if (gridWatchlist.SelectedRows.Count < 1) return;
                _SelectedStrategy = gridWatchlist.SelectedRows[0].Key;
                StrategyChanged(_SelectedStrategy);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Strategy methods

        /// <summary>
        /// Removes rows from the grid by key, skipping null entries. It only changes the grid; the
        /// watchlist store is updated separately by the caller. An exception while looking up or
        /// removing a row stops the loop and is logged, leaving later keys in place.
        /// </summary>
        public void DeleteStrategy(List<string> symbols)
        {
            try
            {
                if (symbols.Count < 1) return;
                foreach (var symbol in symbols)
                {
                    if (symbol != null) gridWatchlist.Rows.RemoveAt(gridWatchlist.Rows[symbol].Index);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion
        #region MENU
        /// <summary>
        /// Menu items are kept in fields so ContextMenuSymbolOpening can toggle their visibility
        /// and enabled state each time the menu opens.
        /// </summary>
        InternalFlatContextMenu ctxMenu;
        FlatContextMenuSubItem ctxMenu_viewInParentItem;
        FlatContextMenuSubItem ctxMenu_viewStrategiesPerformance;
        FlatContextMenuSubItem ctxMenu_viewCompaniesPerformance;
        FlatContextMenuSubItem ctxMenu_viewInChartItem;
        FlatContextMenuSubItem ctxMenu_viewInHistoricalDataItem ;
        FlatMenuStripSeparator ctxMenu_viewStrategy_separator;

        /// <summary>
        /// The public items and separators can be reached from outside this class. The rest are
        /// private to the menu logic here.
        /// </summary>
        public FlatContextMenuSubItem ContextMenuSymbol_AddToStrategyWatch;

        public FlatMenuStripSeparator ContextMenuSymbol_AddToStrategyWatch_Separator;
        public FlatContextMenuSubItem ContextMenuSymbol_AddAlert;
        FlatContextMenuSubItem ctxMenu_NewSymbolAlert;
        public FlatMenuStripSeparator ContextMenuSymbol_AddAlert_Separator;
        FlatContextMenuSubItem ctxMenu_EditStrategy;
        FlatContextMenuSubItem ctxMenu_CloneBuiltInStrategy;
        FlatContextMenuSubItem ctxMenu_DeleteStrategy;
        FlatMenuStripSeparator ctxMenu_strategy_separator;
        FlatContextMenuSubItem ctxMenu_ExportStrategy;
        FlatContextMenuSubItem ctxMenu_ViewBuiltInStrategy;
        public FlatMenuStripSeparator ContextMenuSymbol_ExportAndView_Separator;
        /// <summary>
        /// Its sub-items are not fixed. LoadAvailableWatchlists clears and rebuilds them on each
        /// menu opening.
        /// </summary>
        FlatContextMenuSubItem ctxMenu_AddCompanyToWatchlistParentItem;
        FlatMenuStripSeparator ctxMenu_AddCompanyToWatchlist_Separator;
        FlatContextMenuSubItem ctxMenu_DeleteStrategyFromWatchlistParentItem;

        /// <summary>
        /// Creates the menu, attaches it to the grid and subscribes ContextMenuSymbolOpening to its
        /// Opening event. Items are added in display order: the "View in" group, add to wishlist,
        /// alerts and new strategy, edit/clone/delete, view/export, add-to-watchlist, and remove.
        /// Items built with a null handler act only as parents.
        /// </summary>
        protected override void BuildContextMenuSymbol()
        {
            ctxMenu = new InternalFlatContextMenu(175);
            ctxMenu.Opening += ContextMenuSymbolOpening;
            gridWatchlist.ContextMenuStrip = ctxMenu;

            this.ctxMenu_viewInParentItem = ctxMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("View in ...", 19), null, null, null);
            ctxMenu_viewStrategiesPerformance = this.ctxMenu_viewInParentItem.AddMenuSubItem(TcTextTranslation.ArabizingFormText("Strategies performance", 23), null, null, ContextMenuSymbol_ViewInStrategiesPerformanceItem_Click);
            ctxMenu_viewCompaniesPerformance = this.ctxMenu_viewInParentItem.AddMenuSubItem(TcTextTranslation.ArabizingFormText("Companies performance", 20), null, null, ContextMenuSymbol_ViewInCompaniesPerformanceItem_Click);
            ctxMenu_viewInChartItem = this.ctxMenu_viewInParentItem.AddMenuSubItem(TcTextTranslation.ArabizingFormText("Chart", 21), null, null, ContextMenuSymbol_ViewInChartItem_Click);
            ctxMenu_viewInHistoricalDataItem = this.ctxMenu_viewInParentItem.AddMenuSubItem(TcTextTranslation.ArabizingFormText("Historical data", 22), null, null, ContextMenuSymbol_ViewInHistoricalData_Click);

            this.ctxMenu_viewStrategy_separator = ctxMenu.AddSeparator();
            ContextMenuSymbol_AddToStrategyWatch = ctxMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Add to wishlist", 30), CurrentTheme.MarketAlarms_ActionsEdit_Image, null, ContextMenuSymbol_AddToStrategyWatch_Click);

            ContextMenuSymbol_AddToStrategyWatch_Separator = ctxMenu.AddSeparator();


            ContextMenuSymbol_AddAlert = ctxMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("New alert", 18), CurrentTheme.MarketWatch_ContextMenu_AddAlertImage, null, ContextMenuSymbol_AddAlert_Click);
            ctxMenu_NewSymbolAlert = ctxMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("New strategy", 16), CurrentTheme.AlertsCenter_Add, null, ContextMenuSymbol_AddNewStrategyItem_Click);

            ContextMenuSymbol_AddAlert_Separator = ctxMenu.AddSeparator();

            ctxMenu_EditStrategy = ctxMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Edit", 17), CurrentTheme.AlertsCenter_Small_Edit, null, ContextMenuSymbol_EditStrategyItem_Click);
            ctxMenu_CloneBuiltInStrategy = ctxMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Clone", 15), CurrentTheme.Chart_InChart_Toolbar_DuplicateIcon, null, ContextMenuSymbol_CloneBuiltInStrategy_Click);
            ctxMenu_DeleteStrategy = ctxMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Delete", 41), CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null, ContextMenuSymbol_DeleteFollowedStrategyItem_Click);

            ctxMenu_strategy_separator = ctxMenu.AddSeparator();

            ctxMenu_ViewBuiltInStrategy = ctxMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("View strategy", 38), null, null, ContextMenuSymbol_ViewBuiltInStrategy_Click);
            ctxMenu_ExportStrategy = ctxMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Export", 43), null, null, ContextMenuSymbol_ExportStrategyItem_Click);
            ContextMenuSymbol_ExportAndView_Separator = ctxMenu.AddSeparator();

            ctxMenu_AddCompanyToWatchlistParentItem = ctxMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Add to", 24), null, null, null);
            ctxMenu_AddCompanyToWatchlist_Separator = ctxMenu.AddSeparator();

            ctxMenu_DeleteStrategyFromWatchlistParentItem = ctxMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Remove", 40), CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null, ContextMenuSymbol_DeleteStrategyItem_Click);
        }

        /// <summary>
        /// Checks the alert permission before logging or opening anything. Without permission, it
        /// shows the not-allowed message and stops. Alerts are refreshed only when the dialog
        /// returns OK.
        /// </summary>
        private void ContextMenuSymbol_AddAlert_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                if (cls_StrategyBackTesting_Operation.Instance.IsBackTesting_Allow_Watch_AddAlert == false)
                {
                    clsStrategyBackTestingAlertsOperation.Instance.Show_NotAllowed_AddAlert_Message();
                    return;
                }
                ServerLogger.Instance.LogAction(ServerLogMessageType.OpenComapanyAlertDialog);

                var dlg = new AddEditStrategyBackTestingAlertDialog(gridWatchlist.Rows[gridWatchlist.CurRowIndex].Key);
                var res = dlg.ShowDialog(this);
                if (res != DialogResult.OK) return;
                clsStrategyBackTestingAlertsOperation.Instance.RefreshAlerts();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Passes the current row's key to StrategyBackTestingDialog.AddStrategyToStrategyWatch.
        /// That call does not check the connection state.
        /// </summary>
        private void ContextMenuSymbol_AddToStrategyWatch_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.AddStrategyToPriceWatchItem);
                StrategyBackTestingDialog.AddStrategyToStrategyWatch(gridWatchlist.Rows[gridWatchlist.CurRowIndex].Key);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Needs an internet connection; when offline it opens the manual login dialog instead of
        /// exporting. Any failure shows a translated error box as well as being logged, unlike most
        /// handlers here, which only log.
        /// </summary>
        private void ContextMenuSymbol_ExportStrategyItem_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ExportTradingStrategy);
                if (ApplicationStateService.Instance.IsConnectedToInternet == false)
                {
                    LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                    return;
                }

                string id = gridWatchlist.Rows[gridWatchlist.CurRowIndex].Key;

                cls_StrategyBackTesting_ImportExportStrategies.GetInstance.ExportTradingStrategy(id);            
            }
            catch (Exception ex)
            {
                MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Export strategy", 1), "", TcTextTranslation.ArabizingFormText("Sorry, an error occured while exporting strategy. Please try again later.", 21)), this, false);
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Opens the read-only strategy view for the current row after the same connection check.
        /// The menu item is disabled for secured strategies when the menu opens.
        /// </summary>
        private void ContextMenuSymbol_ViewBuiltInStrategy_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ViewTradingStrategy);
                if (ApplicationStateService.Instance.IsConnectedToInternet == false)
                {
                    LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                    return;
                }

                string id = gridWatchlist.Rows[gridWatchlist.CurRowIndex].Key;
                var dlg = new ViewStrategyBackTestingStrategyDialog();
                dlg.StrategyId = id;
                dlg.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Opens the add/edit dialog in clone mode for the current row. Every open screen is
        /// restarted only if the dialog reports NeedRefresh.
        /// </summary>
        private void ContextMenuSymbol_CloneBuiltInStrategy_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.CloneTradingStrategy);
                if (ApplicationStateService.Instance.IsConnectedToInternet == false)
                {
                    LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                    return;
                }

                string id = gridWatchlist.Rows[gridWatchlist.CurRowIndex].Key;

                var dlg = new AddEditStrategyBackTestingStrategiesDialog();
                dlg.CloneBuiltInStrategy = id;
                dlg.ShowDialog(this);
                if (dlg.NeedRefresh)
                {
                    TcAppSharedMethods.RestartAllOpenedScreens(false);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Opens the add/edit dialog with AddNewColumn set and no strategy id. The current row is
        /// not used, so this works on whichever row is current.
        /// </summary>
        private void ContextMenuSymbol_AddNewStrategyItem_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.AddTradingStrategy);
                if (ApplicationStateService.Instance.IsConnectedToInternet == false)
                {
                    LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                    return;
                }

                var dlg = new AddEditStrategyBackTestingStrategiesDialog();
                dlg.AddNewColumn = true;
                dlg.ShowDialog(this);
                if (dlg.NeedRefresh)
                {
                    TcAppSharedMethods.RestartAllOpenedScreens(false);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Requires a connection and a Yes answer before opening the unfollow dialog. All open
        /// screens are then restarted however that dialog closes, so the grid is rebuilt even when
        /// the user cancels inside it.
        /// </summary>
        private void ContextMenuSymbol_DeleteFollowedStrategyItem_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.DeleteTradingStrategy);
                if (ApplicationStateService.Instance.IsConnectedToInternet == false)
                {
                    LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                    return;
                }

                if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Delete strategy", 0), "", TcTextTranslation.ArabizingFormText("Are you sure you want to delete this strategy?", 42)), this, false) != DialogResult.Yes) return;

                var dlg = new UnFollowTradingStrategyDialog(gridWatchlist.Rows[gridWatchlist.CurRowIndex].Key);
                dlg.ShowDialog(this);
                TcAppSharedMethods.RestartAllOpenedScreens(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Opens the add/edit dialog on the current row's id. The menu enables this only for
        /// strategies that are neither followed, secured nor technical.
        /// </summary>
        private void ContextMenuSymbol_EditStrategyItem_Click(object sender, EventArgs eventArgs)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.EditTradingStrategy);
                if (ApplicationStateService.Instance.IsConnectedToInternet == false)
                {
                    LoginService.Instance.ShowLoginDialog(LoginProcess.Manual);
                    return;
                }

                string id = gridWatchlist.Rows[gridWatchlist.CurRowIndex].Key;

                var dlg = new AddEditStrategyBackTestingStrategiesDialog();
                dlg.SelectedID = id;
                dlg.ShowDialog(this);
                if (dlg.NeedRefresh)
                {
                    TcAppSharedMethods.RestartAllOpenedScreens(false);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The log entry records both the active dock panel and the target panel. An empty key
        /// stops the handler, and the event is raised only when something subscribes.
        /// </summary>
        private void ContextMenuSymbol_ViewInStrategiesPerformanceItem_Click(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.OpenStrategiesPerformance, StrategyBackTestingDialog.Instance.GetActiveDockPanelName(), StrategyBackTestingDialog.Instance.GetDockPanelName(StrategyBackTestingDialog.Instance.DockPanel_StrategiesPerformance));
                string strategyId = gridWatchlist.Rows[gridWatchlist.CurRowIndex].Key;
                if (string.IsNullOrEmpty(strategyId))
                    return;

                if (ShowStrategiesPerformanceRequested != null)
                    ShowStrategiesPerformanceRequested(Interval, StrategyWatchlistId, strategyId);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Same pattern as the other "View in" handlers, but targets the strategy history panel
        /// through ShowStrategyHistoryRequested.
        /// </summary>
        private void ContextMenuSymbol_ViewInHistoricalData_Click(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.OpenStrategiesPerformance, StrategyBackTestingDialog.Instance.GetActiveDockPanelName(), StrategyBackTestingDialog.Instance.GetDockPanelName(StrategyBackTestingDialog.Instance.DockPanel_StrategyHistory));
                string strategyId = gridWatchlist.Rows[gridWatchlist.CurRowIndex].Key;
                if (string.IsNullOrEmpty(strategyId))
                    return;

                if (ShowStrategyHistoryRequested != null)
                    ShowStrategyHistoryRequested(Interval, StrategyWatchlistId, strategyId);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Same pattern, targeting the chart panel through ShowChartRequested.
        /// </summary>
        private void ContextMenuSymbol_ViewInChartItem_Click(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.OpenStrategiesPerformance, StrategyBackTestingDialog.Instance.GetActiveDockPanelName(), StrategyBackTestingDialog.Instance.GetDockPanelName(StrategyBackTestingDialog.Instance.DockPanel_Chart));
                string strategyId = gridWatchlist.Rows[gridWatchlist.CurRowIndex].Key;
                if (string.IsNullOrEmpty(strategyId))
                    return;

                if (ShowChartRequested != null)
                    ShowChartRequested(Interval, StrategyWatchlistId, strategyId);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Same pattern, targeting the company performance panel through
        /// ShowComanyPerformanceRequested.
        /// </summary>
        private void ContextMenuSymbol_ViewInCompaniesPerformanceItem_Click(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.OpenStrategiesPerformance, StrategyBackTestingDialog.Instance.GetActiveDockPanelName(), StrategyBackTestingDialog.Instance.GetDockPanelName(StrategyBackTestingDialog.Instance.DockPanel_CompanyPerformance));
                string strategyId = gridWatchlist.Rows[gridWatchlist.CurRowIndex].Key;
                if (string.IsNullOrEmpty(strategyId))
                    return;
                if (ShowComanyPerformanceRequested != null)
                    ShowComanyPerformanceRequested(Interval, StrategyWatchlistId, strategyId);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

       
        /// <summary>
        /// Removes the chosen strategies from the grid and then from the current watchlist's stored
        /// list. The action is logged before the try block, so it is recorded even when removal
        /// fails. The menu shows this item only for user-made watchlists.
        /// </summary>
        public void ContextMenuSymbol_DeleteStrategyItem_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.DeleteStrategiesFromWatchlist);
            try
            {
                List<string> symbols = new List<string>();
                // Keys are taken from the first source that has any: selected rows, then selected
                // cells, then the current row. Duplicates are dropped, so two selected cells in
                // the same row give one key.
                if (gridWatchlist.SelectedRows.Count > 0)
                {
                    foreach (iGRow iGRow in gridWatchlist.SelectedRows)
                    {
                        string key = iGRow.Key;
                        if (!symbols.Contains(key))
                            symbols.Add(key);
                    }
                }
                else if (gridWatchlist.SelectedCells.Count > 0)
                {
                    foreach (iGCell cell in gridWatchlist.SelectedCells)
                    {
                        string key = cell.RowKey;
                        if (!symbols.Contains(key))
                            symbols.Add(key);
                    }
                }
                if (symbols.Count < 1)
                {
                    string key = gridWatchlist.Rows[gridWatchlist.CurRowIndex].Key;
                    // Falls back to the current row only when its key is neither null nor
                    // whitespace. If nothing qualifies, the handler returns before touching the
                    // grid or the store.
                    if (key != null && key.Trim() != "")
                    {
                        symbols.Add(key);
                    }
                }
                if (symbols.Count < 1) return;
                // The grid is updated before the store. If DeleteStrategy stops partway, the store
                // call still receives every key.
                DeleteStrategy(symbols);
                cls_StrategiesWatchlistOperation.Instance.DeleteStrategyFromWatchlist(StrategyWatchlistId, symbols);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs before each display. It cancels the menu over the header rows or when the grid is
        /// empty, then adjusts items for the active panel, the watchlist kind and the current
        /// strategy.
        /// </summary>
        private void ContextMenuSymbolOpening(object sender, CancelEventArgs e)
        {
            try
            {
                iGHdrRowCollection hdrRows = gridWatchlist.Header.Rows;
                Point mousePos = gridWatchlist.MouseLocation;
                if (hdrRows.FromY(mousePos.Y) != null)
                {
                    e.Cancel = true;
                    return;
                }
                if (gridWatchlist.Rows.Count < 1)
                {
                    e.Cancel = true;
                    return;
                }

                var activeDockPanel = StrategyBackTestingDialog.Instance.GetActiveDockPanel();

                // Each "View in" target is hidden when it is already the active dock panel. For
                // example, when the chart panel is active, only the three other targets are
                // offered.
                ctxMenu_viewStrategiesPerformance.Visible = activeDockPanel.GetType() != typeof(StrategiesPerformanceDockPanelControl);
                ctxMenu_viewCompaniesPerformance.Visible = activeDockPanel.GetType() != typeof(CompanyPerformanceDockPanelControl);
                ctxMenu_viewInChartItem.Visible = activeDockPanel.GetType() != typeof(ChartDockPanelControl);
                ctxMenu_viewInHistoricalDataItem.Visible = activeDockPanel.GetType() != typeof(StrategyHistoryDockPanelControl);


                // Only user-made watchlists offer Remove and the separator next to it.
                bool isUserMade = cls_StrategiesWatchlistOperation.Instance.IsUserMade(StrategyWatchlistId);

                ctxMenu_DeleteStrategyFromWatchlistParentItem.Visible = isUserMade;
                ctxMenu_AddCompanyToWatchlist_Separator.Visible = isUserMade;

                // The add-to-watchlist submenu is rebuilt on every opening, so watchlists created
                // or renamed since the last opening appear.
                LoadAvailableWatchlists();

                string strategyId = gridWatchlist.Rows[gridWatchlist.CurRowIndex].Key;
                cls_BackTesting_Info info = cls_StrategyBackTesting_Operation.Instance.GetStrategy(strategyId);
                // Strategy actions are reset to off first. If the current key has no strategy
                // info, the method returns with them all disabled or hidden.
                ctxMenu_ViewBuiltInStrategy.Enabled = false;
                ctxMenu_CloneBuiltInStrategy.Enabled = false;
                ctxMenu_EditStrategy.Enabled = false;
                ctxMenu_DeleteStrategy.Visible = false;
                ctxMenu_ExportStrategy.Enabled = false;
                if (info == null) return;
                bool isTechnical = (info.StrategyType == StrategyType.Technical);
                // Edit and Export need a strategy that is not followed, not secured and not
                // technical. View and Clone only need it to be unsecured. Delete shows when the
                // strategy is secured or followed. For example, a followed, unsecured technical
                // strategy gets View, Clone and Delete, while Edit and Export stay disabled.
                ctxMenu_EditStrategy.Enabled = (!info.IsFollowedStrategy && !info.IsSecured && !isTechnical);
                ctxMenu_ViewBuiltInStrategy.Enabled = !info.IsSecured;
                ctxMenu_CloneBuiltInStrategy.Enabled = !info.IsSecured;
                ctxMenu_DeleteStrategy.Visible = (info.IsSecured || info.IsFollowedStrategy);
                ctxMenu_ExportStrategy.Enabled = (!info.IsSecured && !info.IsFollowedStrategy && !isTechnical);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
               


        /// <summary>
        /// Rebuilds the "Add to" submenu with one entry per available watchlist except the current
        /// one, then adds a "new wishlist" entry. The size of the first existing entry is kept and
        /// applied to the rebuilt ones, so the submenu keeps its item size across openings.
        /// </summary>
        private void LoadAvailableWatchlists()
        {
            try
            {
                Size size = Size.Empty;
                if (0 < ctxMenu_AddCompanyToWatchlistParentItem.MenuItems.Count())
                {
                    size = ctxMenu_AddCompanyToWatchlistParentItem.MenuItems.getAt(0).Size;
                }
                ctxMenu_AddCompanyToWatchlistParentItem.MenuItems.Clear();

                var lst = cls_StrategiesWatchlistOperation.Instance.GetAllAvailableWatchlists();

                FlatContextMenuSubItem flatControl = null;

                foreach (var info in lst)
                {
                    // The current watchlist is skipped so strategies cannot be added to the list
                    // they are shown from.
                    if (info.WatchlistID == StrategyWatchlistId) continue;

                    flatControl = new FlatContextMenuSubItem();

                    flatControl.ItemText = info.WatchlistName;
                    // The watchlist id is stored in Tag; the click handler reads it back to choose
                    // the target list.
                    flatControl.Tag = info.WatchlistID;
                    flatControl.TextColor = CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                    flatControl.HoverTextColor = CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                    flatControl.TextFont = CurrentTheme.NormalFont;
                    flatControl.ItemImage = CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
                    flatControl.ItemHoverImage = CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
                    flatControl.Click += ContextMenuSymbol_AddCompanyToWatchlist_Click;
                    if (size != Size.Empty)
                    {
                        flatControl.Size = size;
                    }
                    ctxMenu_AddCompanyToWatchlistParentItem.MenuItems.Add(flatControl);
                }

                // The count includes the skipped current watchlist. A separator is added even when
                // that watchlist was the only one, leaving it directly above the new entry.
                if (lst.Count > 0)
                {
                    ctxMenu_AddCompanyToWatchlistParentItem.AddSeparator();
                }

                flatControl = new FlatContextMenuSubItem();

                flatControl.ItemText = TcTextTranslation.ArabizingFormText("New strategy wishlist", 26);
                // This entry carries a null Tag, unlike the watchlist entries. The click handler
                // takes the new-watchlist path when the converted Tag is an empty string.
                flatControl.Tag = null;
                flatControl.TextColor = CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                flatControl.HoverTextColor = CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                flatControl.TextFont = CurrentTheme.NormalFont;
                flatControl.ItemImage = CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
                flatControl.ItemHoverImage = CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
                flatControl.Click += ContextMenuSymbol_AddCompanyToWatchlist_Click;
                ctxMenu_AddCompanyToWatchlistParentItem.MenuItems.Add(flatControl);


            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Collects strategy keys the same way as the remove handler, but counts only visible
        /// selected rows. It then appends the keys to the watchlist named by the clicked item's
        /// Tag, or creates a new watchlist with them when that Tag converts to an empty string.
        /// </summary>
        private void ContextMenuSymbol_AddCompanyToWatchlist_Click(object sender, EventArgs e)
        {
            try
            {
                // The cast throws for a sender of another type and yields null only for a null
                // sender. Both cases end without adding anything.
                var itm = (FlatContextMenuSubItem)sender;
                if (itm == null) return;
                string wlID = ConversionUtils.ToString(itm.Tag);
                List<string> symbols = new List<string>();
                if (gridWatchlist.SelectedRows.Count > 0)
                {
                    foreach (iGRow iGRow in gridWatchlist.SelectedRows)
                    {
                        if (iGRow.Visible)
                        {
                            string key = iGRow.Key;
                            if (!symbols.Contains(key))
                                symbols.Add(key);
                        }
                    }
                }
                else if (gridWatchlist.SelectedCells.Count > 0)
                {
                    foreach (iGCell cell in gridWatchlist.SelectedCells)
                    {
                        string key = cell.RowKey;
                        if (!symbols.Contains(key))
                            symbols.Add(key);
                    }
                }
                if (symbols.Count < 1)
                {
                    string key = gridWatchlist.Rows[gridWatchlist.CurRowIndex].Key;
                    if (key != null && key.Trim() != "")
                    {
                        symbols.Add(key);
                    }
                }
                // With no usable key the handler returns before creating or changing any
                // watchlist.
                if (symbols.Count < 1) return;
                if (wlID == "")
                {
                    cls_StrategiesWatchlistOperation.AddStrategiesToNewWatchlist(symbols);
                }
                else
                {
                    cls_StrategiesWatchlistOperation.Instance.AppendWatchlistStrategies(wlID, symbols);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }



        #endregion

        #region Get WatchList Symbols

      
     

        /// <summary>
        /// Public entry point that rebuilds the grid for the current StrategyWatchlistId and
        /// Interval. Set both before calling it.
        /// </summary>
        public void Reset()
        {
            LoadWatchlistStrategiesList(StrategyWatchlistId);
        }

        /// <summary>
        /// Always returns null; strategies have no active symbol here.
        /// </summary>
        public string GetActiveSymbol()
        {
            return null;
        }

        #endregion
        #region InitializeComponent
        private IContainer components;
        /// <summary>
        /// Disposes the designer container only when called from Dispose and the container exists,
        /// then lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "StrategyWatchlistDialog";
        }
        #endregion

        #region Delegates

        /// <summary>
        /// StrategyChanged passes only the strategy key. The four show-requested delegates share
        /// one signature: interval, watchlist id, strategy id.
        /// </summary>
        public delegate void StrategyBackTesting_Strategy_StrategyChangedEventHandler(string strategyID);
        public delegate void StrategyBackTesting_Strategy_StrategyLoadReportRequestedEventHandler();
        public delegate void ShowStrategiesPerformanceRequestedEventHandler(string interval, string strategyWatchlistID, string strategyId);
        public delegate void ShowComanyPerformanceRequestedEventHandler(string interval, string strategyWatchlistID, string strategyId);
        public delegate void ShowStrategyHistoryRequestedEventHandler(string interval, string strategyWatchlistID, string strategyId);
        public delegate void ShowChartRequestedEventHandler(string interval, string strategyWatchlistID, string strategyId);

        #endregion

        /// <summary>
        /// Holds the last selected strategy key. It is shared by the SelectedStrategy property,
        /// ChangedRow and the selection-restore step of LoadWatchlistStrategiesList.
        /// </summary>
        public string _SelectedStrategy;
    }
}
