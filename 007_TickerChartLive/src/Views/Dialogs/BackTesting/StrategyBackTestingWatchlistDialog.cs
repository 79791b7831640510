/*
 * Lists the companies of one watchlist sector in a three-column grid for the back-testing screens,
 * and passes selection and navigation requests to listeners through events.
 * LoadWatchlistCompaniesList fills the grid from the watchlists service, keys each row by its full
 * symbol, and then selects the previously selected company again; ResetSort calls it again with
 * the stored watchlist and sector IDs. Selection changes, from the grid or from the SelectedSymbol
 * setter, go through ChangedRow, which raises CompanyChanged with the first selected row's key.
 * The symbol context menu raises one of three show-requested events for the current row and hides
 * the entry for the dock panel that is already active. DoResize divides the width among the
 * columns after every load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TickerChartLive.Services.AvailableColumns;
using EvteRio.Windows.iGridLib;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.Markets;
using Common.Market;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens;
using TickerChartDocking.Docking;
using TickerChartLive.Views.Controls;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Controls.BackTesting;
using TickerChartLive.Views.Dialogs.BackTesting;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.CustomControls;
using CustomGridControl = FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartDockContent = TickerChartLive.Views.Screens.TickerChartDockContent;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    /// <summary>
    /// Passes itself as the IContextMenuInfo to its symbol menu, so the shared menu items read the
    /// grid, the watchlist ID and the selected symbols through the members in the IContextMenuInfo
    /// region.
    /// </summary>
    public class StrategyBackTestingWatchlistDialog : BackTestingWatchlistBaseDialog, IContextMenuInfo
    {
        #region Events
        public delegate void StrategyBackTesting_Companies_CompanyChangedEventHandler(string symbol);
        /// <summary>
        /// Raised with the row key, which is the full symbol rather than the shortened text shown
        /// in the symbol column.
        /// </summary>
        public event StrategyBackTesting_Companies_CompanyChangedEventHandler CompanyChanged;


        public delegate void ShowStrategiesPerformanceRequestedEventHandler(string watchlistID, string sectorID, string symbol);
        /// <summary>
        /// The three show-requested events carry the stored watchlist and sector IDs along with the
        /// symbol, so a receiver can open the same list that this grid shows.
        /// </summary>
        public event ShowStrategiesPerformanceRequestedEventHandler ShowStrategiesPerformanceRequested;


        public delegate void ShowCompanyPerformanceRequestedEventHandler(string watchlistID, string sectorID, string symbol);
        public event ShowCompanyPerformanceRequestedEventHandler ShowCompanyPerformanceRequested;


        public delegate void ShowChartRequestedEventHandler(string watchlistID, string sectorID, string symbol);
        public event ShowChartRequestedEventHandler ShowChartRequested;
        #endregion

        #region Virtual And Overrides
        /// <summary>
        /// Uses CustomTitle when it has text and otherwise falls back to the translated default
        /// title.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            TickerChartDockContent.WindowTitleInfo info = new WindowTitleInfo();
            info.Title = new WindowTitleTextItem(CustomTitle);
            if (string.IsNullOrEmpty(info.Title.Text))
            {
                info.Title = new WindowTitleTextItem(GetWindowTitle());
            }
            return info;
        }

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("تریدرهایی سیگنالها", 77);
        }

        public override string GetWatchlistID()
        {
            return WatchlistID;
        }

        /// <summary>
        /// Reads only the first selected row, so with several rows selected the listener gets just
        /// one symbol. Nothing happens when no handler is attached or nothing is selected, and any
        /// exception is logged instead of being thrown to the grid.
        /// </summary>
        protected override void ChangedRow()
        {
            try
            {
                if (CompanyChanged != null)
                {
                    if (gridWatchlist.SelectedRows.Count > 0)
                    {
                        var symbol = gridWatchlist.SelectedRows[0].Key;

                        CompanyChanged(symbol);
                    }
                }
            }
            catch (Exception exc)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Holds the selection while LoadWatchlistCompaniesList rebuilds the rows. It is cleared
        /// once that selection has been applied again.
        /// </summary>
        public string preservedSymbol { set; get; }
        public string SelectedSymbol
        {
            // Falls back to the first row when nothing is selected, so it returns null only when
            // the grid has no rows.
            get
            {
                if (gridWatchlist.SelectedRows != null && gridWatchlist.SelectedRows.Count > 0)
                {
                    return gridWatchlist.SelectedRows[0].Key;
                }
                else if (gridWatchlist.Rows.Count > 0)
                {
                    return gridWatchlist.Rows[0].Key;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                try
                {
                    // A non-empty value selects the matching row. An unknown key only cancels any
                    // cell edit in progress, and an empty or null value selects the first row.
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (gridWatchlist.Rows.KeyExists(value))
                        {
                            // If the row is already selected nothing is done, so setting the
                            // current symbol again raises no CompanyChanged.
                            if (!gridWatchlist.Rows[value].Selected)
                            {
                                gridWatchlist.CurRow = null;
                                gridWatchlist.CurRow = gridWatchlist.Rows[value];
                                gridWatchlist.CurRowIndex = gridWatchlist.CurRow.Index;
                                gridWatchlist.Rows[value].EnsureVisible();
                                // The setter calls ChangedRow itself, so CompanyChanged fires even
                                // when the selection was changed in code.
                                ChangedRow();
                            }
                        }
                        else
                        {
                            gridWatchlist.PerformAction(iGActions.CancelCurCellEdit);
                        }
                    }
                    else
                    {
                        if (gridWatchlist.Rows.Count > 0)
                        {
                            gridWatchlist.CurRow = null;
                            gridWatchlist.CurRow = gridWatchlist.Rows[0];
                            gridWatchlist.CurRowIndex = gridWatchlist.CurRow.Index;
                            gridWatchlist.Rows[0].EnsureVisible();
                            ChangedRow();
                        }
                    }
                }
                catch (Exception exc)
                {
                    Common.ServerLogger.ServerLogger.Instance.LogError(exc);
                }
            }
        }
        /// <summary>
        /// Raises CompanyChanged again for the current symbol, which is the selected row or else
        /// the first row, so listeners can refresh without the selection changing. It does nothing
        /// when there is no handler or the grid is empty.
        /// </summary>
        public void Reset()
        {
            try
            {
                if (CompanyChanged != null)
                {
                    if (gridWatchlist.Rows.Count < 1)
                        return;
                    if (string.IsNullOrEmpty(SelectedSymbol))
                        return;
                    CompanyChanged(SelectedSymbol);
                }
            }
            catch (Exception exc)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exc);
            }
        }

        private string watchlistID;
        private string sectorID;
        /// <summary>
        /// The constructor sets these to an empty watchlist ID and a fixed default sector key. They
        /// are overwritten only when LoadWatchlistCompaniesList gets a non-null watchlist ID.
        /// </summary>
        public string WatchlistID { get { return watchlistID; } set { watchlistID = value; } }
        public string SectorID { get { return sectorID; } set { sectorID = value; } }

        /// <summary>
        /// Each column takes its number-font setting from AvailableColumnsService under the same
        /// key as its header text. The widths given here are replaced by DoResize, while the
        /// minimum widths still limit manual resizing.
        /// </summary>
        protected override void InitGrid()
        {
            var availableColumnInfo = AvailableColumnsService.Instance.GetColumnInfo("سمبــــــــــــــل", true);
            var columnSymbol = gridWatchlist.AddDefaultColumn("symbol", TcTextTranslation.ArabizingFormText("سمبــــــــــــــل", 10), 70, availableColumnInfo.NeedNumbersFont, true, false);
            columnSymbol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            columnSymbol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            columnSymbol.MinWidth = 40;

            availableColumnInfo = AvailableColumnsService.Instance.GetColumnInfo("نــــــام", true);
            var columnName = gridWatchlist.AddDefaultColumn("name", TcTextTranslation.ArabizingFormText("نــــــام", 11), 160, availableColumnInfo.NeedNumbersFont, true, false);
            columnName.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            columnName.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            columnName.MinWidth = 80;

            availableColumnInfo = AvailableColumnsService.Instance.GetColumnInfo("صنـــــایــــــع / مشارکت مدنـــــــــــی", true);
            var columnCategory = gridWatchlist.AddDefaultColumn("category", TcTextTranslation.ArabizingFormText("صنـــــایــــــع / مشارکت مدنـــــــــــی", 12), 160, availableColumnInfo.NeedNumbersFont, true, false);
            columnCategory.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            columnCategory.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            columnCategory.MinWidth = 80;
        }

        /// <summary>
        /// Instead of re-sorting the existing rows, this reloads the list from the service with the
        /// stored IDs, which brings back the service's order and keeps the selection.
        /// </summary>
        protected override void ResetSort()
        {
            
            LoadWatchlistCompaniesList(WatchlistID, SectorID);
        }


        /// <summary>
        /// Gives one fifth of the usable width to the symbol column, two fifths to the name column,
        /// and the rest to the category column, so rounding never leaves a gap. Example: width 500
        /// with a 17-pixel scrollbar leaves 483, so the base width is 96 and the columns get 96,
        /// 192 and 195.
        /// </summary>
        protected override void DoResize()
        {
            try
            {
                // Columns do not exist until InitGrid has run, so resizing before that is skipped.
                if (gridWatchlist.Cols.Count < 1)
                    return;
                var listWidth = this.Width;
                if (gridWatchlist.VScrollBar.Visible)
                {
                    listWidth -= gridWatchlist.VScrollBar.Width;
                }
                var baseWidth = (int)Math.Floor((decimal)listWidth / 5);
                for (int i = 0; i < gridWatchlist.Cols.Count; i++)
                {
                    if (gridWatchlist.Cols[i].Visible)
                    {
                        if (gridWatchlist.Cols[i].Key == "symbol")
                        {
                            gridWatchlist.Cols[i].Width = baseWidth;
                        }
                        if (gridWatchlist.Cols[i].Key == "name")
                        {
                            gridWatchlist.Cols[i].Width = baseWidth * 2;
                        }
                        if (gridWatchlist.Cols[i].Key == "category")
                        {
                            gridWatchlist.Cols[i].Width = listWidth - (baseWidth * 3);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exc);
            }
        }
        #endregion


        /// <summary>
        /// Clears the grid before checking the ID, so a null watchlist ID leaves an empty grid and
        /// keeps the IDs stored earlier. There is no catch here, so a failure from the service
        /// reaches the caller, but only after the finally block has resized the grid.
        /// </summary>
        public void LoadWatchlistCompaniesList(string watchlistID, string sectorID)
        {
            try
            {
                //Preserve the Current Selected Company Symbol While Changing the list
                preservedSymbol = SelectedSymbol;

                gridWatchlist.Rows.Clear();
                if (watchlistID != null)
                {
                    WatchlistID = watchlistID;
                    SectorID = sectorID;
                    // Indexes and the companies filtered out by IgnoreUSAUnSupportedCompanies are
                    // removed before the rows are built, so neither ever appears in the grid or in
                    // any event.
                    List<string> symbols = WatchlistsService
                                                .Instance
                                                .GetWatchlist(watchlistID)
                                                .GetSector(SectorID)                                                
                                                .IgnoreIndexes()
                                                .IgnoreUSAUnSupportedCompanies()                                                
                                                .ToSymbols();

                    // This early return skips the selection restore, so preservedSymbol keeps the
                    // old symbol until the next load replaces it.
                    if (symbols.Count < 1)
                    {
                        return;
                    }

                    foreach (var symbol in symbols)
                    {
                        AddCompanyToSelectedWatchlist(symbol);
                    }

                    //Preserve and Reset the Current Selected Company Symbol after Changing the list
                    SelectedSymbol = preservedSymbol;
                    // Applying the saved symbol goes through the SelectedSymbol setter. A symbol
                    // that is no longer in the list leaves the grid without a selection, and an
                    // empty one selects the first row.
                    preservedSymbol = null;
                }
            }
            finally
            {
                DoResize();
            }
        }
        /// <summary>
        /// Symbols with no company info are skipped, so the grid can hold fewer rows than the
        /// service returned. Each row's key stays the full symbol, while the symbol cell shows the
        /// shortened form.
        /// </summary>
        private void AddCompanyToSelectedWatchlist(string symbol)
        {
            try
            {
                var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
                if (companyInfo == null)
                    return;

                //Can Happen Only in One Situation When Trying To Add a Company to Selected Watchlist
                //And the Company is a Part of Sectors of the Custom Watchlist and HashSet Returned List has Duplicate Values
                if (gridWatchlist.Rows.KeyExists(symbol))
                    return;

                var newRow = gridWatchlist.Rows.Add();
                newRow.Key = symbol;
                newRow.Cells["symbol"].Value = companyInfo.SymbolWithoutAbrv;
                newRow.Cells["name"].Value = companyInfo.Name;
                newRow.Cells["category"].Value = MarketsInfoService.Instance.GetCategoryName(symbol);
            }
            catch (Exception exc)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exc);
            }
        }

        #region ContextMenus
        /// <summary>
        /// The top item has no click handler and only holds the three view sub-items. The
        /// add-to-watchlist item goes after the separator and receives this dialog to read the
        /// selection from.
        /// </summary>
        protected override void BuildContextMenuSymbol()
        {
            try
            {
                contextMenuSymbol = new ContextMenuSymbolControl(175, this);
                contextMenuSymbol.Opening += ContextMenuSymbolOpening;
                gridWatchlist.ContextMenuStrip = contextMenuSymbol;



                #region ViewIn...Performance
                contextMenuSymbol_ViewInPerformanceItem = contextMenuSymbol.AddMenuItem(TcTextTranslation.ArabizingFormText("مشاهده در عملکردها", 19), null, 
                    null,
                    null
                    );


                contextMenuSymbol_ViewInStrategiesPerformanceItem = contextMenuSymbol_ViewInPerformanceItem.AddMenuSubItem(TcTextTranslation.ArabizingFormText("عملکردهای تریدرها", 23), null,
                    null, 
                    ContextMenuSymbol_ViewInStrategiesPerformanceItem_Click
                    );

                contextMenuSymbol_ViewInCompaniesPerformanceItem = contextMenuSymbol_ViewInPerformanceItem.AddMenuSubItem(TcTextTranslation.ArabizingFormText("عملکردهای سیگنالها", 20), null, 
                    null,
                    ContextMenuSymbol_ViewInCompaniesPerformanceItem_Click
                    );
                contextMenuSymbol_ViewInChartItem = contextMenuSymbol_ViewInPerformanceItem.AddMenuSubItem(TcTextTranslation.ArabizingFormText("سیگنالها درنمودار", 21), null, 
                    null,
                    ContextMenuSymbol_ViewInChartItem_Click
                    );
                #endregion ViewIn...Performance

                contextMenuSymbol_Separator0 = contextMenuSymbol.AddSeparator();
                contextMenuSymbol.AddItem_AddCompanyToWatchlist(false, this);
            }
            catch (Exception exc)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exc);
            }
        }
        /// <summary>
        /// Cancels the menu over the header, on an empty grid, and when more than one row or cell
        /// is selected. Otherwise it hides the entry for the panel already shown, so each open
        /// offers only the other panels.
        /// </summary>
        private void ContextMenuSymbolOpening(object sender, CancelEventArgs e)
        {
            try
            {
                //Is In Header Row
                var header = gridWatchlist.Header.Rows;

                var mouseLocation = gridWatchlist.MouseLocation;
                var headerRow = header.FromY(mouseLocation.Y);
                if (headerRow != null)
                {
                    e.Cancel = true;
                    return;
                }

                if (gridWatchlist.Rows.Count < 1)
                {
                    e.Cancel = true;
                    return;
                }

                //Is Any Cell Selected ?
                bool Is_Cell_Selected = false;
                if (gridWatchlist.SelectedRows != null && gridWatchlist.SelectedRows.Count > 1)
                {
                    Is_Cell_Selected = true;
                }
                else if (gridWatchlist.SelectedCells != null && gridWatchlist.SelectedCells.Count > 1)
                {
                    Is_Cell_Selected = true;
                }
                if (Is_Cell_Selected)
                {
                    e.Cancel = true;
                    return;
                }
                var activeDockPanel = StrategyBackTestingDialog.Instance.GetActiveDockPanel();

                // Each comparison uses the exact runtime type, so a subclass of one of these panel
                // types would not hide its entry.
                contextMenuSymbol_ViewInStrategiesPerformanceItem.Visible = activeDockPanel.GetType() != typeof(StrategiesPerformanceDockPanelControl);

                contextMenuSymbol_ViewInCompaniesPerformanceItem.Visible = activeDockPanel.GetType() != typeof(CompanyPerformanceDockPanelControl);

                contextMenuSymbol_ViewInChartItem.Visible = activeDockPanel.GetType() != typeof(ChartDockPanelControl);
                // Reloads the watchlists on every open, so the add-to-watchlist submenu reflects
                // any watchlists created since the menu was built.
                contextMenuSymbol.LoadAvailableWatchlists();
            }
            catch (Exception exc)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exc);
            }
        }

        #region StrategiesPerformance
        /// <summary>
        /// Acts on the grid's current row, not on SelectedRows, then logs the navigation and raises
        /// the event with the stored watchlist and sector IDs. An empty row key stops it before the
        /// event is raised.
        /// </summary>
        private void ContextMenuSymbol_ViewInStrategiesPerformanceItem_Click(object sender, EventArgs e)
        {
            try
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(
                        Common.ServerLogger.ServerLogMessageType.BackTesting_Performance_NextPageView,
                        StrategyBackTestingDialog.Instance.GetActiveDockPanelName(),
                        StrategyBackTestingDialog.Instance.GetDockPanelName(StrategyBackTestingDialog.Instance.DockPanel_Chart)
                    );

                // An index that does not point to a row throws here, and the catch below logs the
                // exception, so the click does nothing.
                var rowIndex = gridWatchlist.CurRowIndex;
                string symbol = gridWatchlist.Rows[rowIndex].Key;
                if (string.IsNullOrEmpty(symbol))
                    return;
                if (ShowStrategiesPerformanceRequested != null)
                {
                    ShowStrategiesPerformanceRequested(WatchlistID, SectorID, symbol);
                }
            }
            catch (Exception exc)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exc);
            }
        }
        #endregion StrategiesPerformance

        #region Chart
        /// <summary>
        /// Works the same way as the strategies-performance handler, but raises ShowChartRequested.
        /// </summary>
        private void ContextMenuSymbol_ViewInChartItem_Click(object sender, EventArgs e)
        {
            try
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(
                        Common.ServerLogger.ServerLogMessageType.BackTesting_Performance_NextPageView,
                        StrategyBackTestingDialog.Instance.GetActiveDockPanelName(),
                        StrategyBackTestingDialog.Instance.GetDockPanelName(StrategyBackTestingDialog.Instance.DockPanel_Chart)
                    );

                var rowIndex = gridWatchlist.CurRowIndex;
                string symbol = gridWatchlist.Rows[rowIndex].Key;
                if (string.IsNullOrEmpty(symbol))
                    return;
                if (ShowChartRequested != null)
                {
                    ShowChartRequested(WatchlistID, SectorID, symbol);
                }
            }
            catch (Exception exc)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exc);
            }
        }
        #endregion Chart


        /// <summary>
        /// Works the same way as the other two view handlers, but raises
        /// ShowCompanyPerformanceRequested.
        /// </summary>
        private void ContextMenuSymbol_ViewInCompaniesPerformanceItem_Click(object sender, EventArgs e)
        {
            try
            {
                Common.ServerLogger.ServerLogger.Instance.LogAction(
                        Common.ServerLogger.ServerLogMessageType.BackTesting_Performance_NextPageView,
                        StrategyBackTestingDialog.Instance.GetActiveDockPanelName(),
                        StrategyBackTestingDialog.Instance.GetDockPanelName(StrategyBackTestingDialog.Instance.DockPanel_Chart)
                    );

                var rowIndex = gridWatchlist.CurRowIndex;
                string symbol = gridWatchlist.Rows[rowIndex].Key;
                if (string.IsNullOrEmpty(symbol))
                    return;
                if (ShowCompanyPerformanceRequested != null)
                {
                    ShowCompanyPerformanceRequested(WatchlistID, SectorID, symbol);
                }
            }
            catch (Exception exc)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exc);
            }
        }

        #endregion

        #region IContextMenuInfo
        /// <summary>
        /// Returns null, so callers of this interface get no single company symbol from this dialog
        /// and have to use GetSelectedSymbols instead.
        /// </summary>
        public string GetCompanySymbol()
        {
            return null;
        }
        /// <summary>
        /// Returns the same value as the GetWatchlistID override, namely the ID from the last
        /// non-null load or the constructor's empty default.
        /// </summary>
        public string GetWatchListID()
        {
            return WatchlistID;
        }
        public FenvoVo.CustomControls.CustomGridControl.CustomGrid GetGrid()
        {
            return gridWatchlist;
        }
        public void SelectWatchlist(string watchlistID)
        {

        }

        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLinkColor.None;
        }

        public string GetCompanyPrice()
        {
            return null;
        }

        /// <summary>
        /// Collects the keys of all selected rows in the grid's order. With no selection it returns
        /// an empty list rather than null.
        /// </summary>
        public List<string> GetSelectedSymbols()
        {
            var symbols = new List<string>();
            if (gridWatchlist.SelectedRows != null)
            {
                foreach (iGRow row in gridWatchlist.SelectedRows)
                {
                    symbols.Add(row.Key);
                }
            }
            return symbols;
        }

        #endregion

        #region ContextMenus_Controls
        private ContextMenuSymbolControl contextMenuSymbol;
        //
        //ViewIn...Performance
        private FlatContextMenuSubItem contextMenuSymbol_ViewInPerformanceItem;
        private FlatContextMenuSubItem contextMenuSymbol_ViewInStrategiesPerformanceItem;
        private FlatContextMenuSubItem contextMenuSymbol_ViewInCompaniesPerformanceItem;
        private FlatContextMenuSubItem contextMenuSymbol_ViewInChartItem;
        //Separator 0
        private FlatMenuStripSeparator contextMenuSymbol_Separator0;
        //
        public FlatContextMenuSubItem ContextMenuSymbol_AddCompanyToWatchlist;
        #endregion ContextMenus_Controls

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Disposes the component container only when it was created and disposal was explicit,
        /// then lets the base class release the grid and its other resources.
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        /// <summary>
        /// Sets the default IDs used by ResetSort until a load supplies real ones.
        /// </summary>
        public StrategyBackTestingWatchlistDialog()
        {
            watchlistID = "";
            sectorID = "شاخص-کل";
        }
    }
}
