/*
 * Shows one watchlist at a time as a grid of symbols beside the chart center, and keeps the grid,
 * the watchlist picker and the active chart in step. Picking a watchlist in the combo box rebuilds
 * the grid rows from WatchlistsService, dropping symbols that MarketsInfoService cannot describe.
 * Clicking a row or moving with the arrow keys sends the selected symbol to the ChartCenterScreen,
 * which opens it in the current chart or, with Ctrl held, in a new tab. The control registers with
 * WatchlistsService when constructed and unregisters when disposed, so watchlist additions,
 * deletions and edits refresh the combo or the grid. Column widths are fitted to content and then
 * stretched to fill the grid, and header clicks drive a custom sort that returns to the
 * watchlist's own order after enough clicks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Views.Screens.ChartCenter;
using Common;
using Common.Market;
using Common.ServerLogger;
using static ObtaRia.Main;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Trading;

namespace TickerChartLive.Views.Controls.ChartCenter
{
    /// <summary>
    /// Each grid row is keyed by its company symbol, and every lookup here (selection, previous or
    /// next navigation, membership checks) depends on that key.
    /// </summary>
    public class ChartCenterWatchlistControl : UserControl, IWatchlistSubscriber
    {
        private IContainer components;
        /// <summary>
        /// Header and grid colors are read from the theme once in the constructor, so a later theme
        /// change does not reach an existing control.
        /// </summary>
        private Color _headerColor1;
        private Color _headerColor2;
        private Color _headerForeColor;
        private Color _gridBackColor;
        /// <summary>
        /// The owning chart center; it is the target of every chart switch and the source of the
        /// active symbol used for navigation and reselection.
        /// </summary>
        private ChartCenterScreen _chartCenter;
        private FenvoVo.CustomControls.ComboBox.CustomComboBox cmboWatchlist;
        private CustomGrid grid1;
        /// <summary>
        /// Counts header clicks for the sort logic; at 0 the custom comparer leaves the grid's own
        /// result alone, and BeforeSort sets it back to 0 when it reaches 3.
        /// </summary>
        private int _sortIndex;

        /// <summary>
        /// Returns the key of the first selected row, or null when nothing is selected.
        /// </summary>
        public string SelectedSymbol
        {
            get
            {
                if (grid1.SelectedRows != null && grid1.SelectedRows.Count > 0)
                    return grid1.SelectedRows[0].Key;
                return null;
            }
            set
            {
                try
                {
                    // A known symbol is made the current row and its chart is shown; an unknown
                    // symbol only runs the grid's UpLeft action and does not call ChangedRow.
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (grid1.Rows.KeyExists(value))
                        {
                            // Skipping an already selected row keeps ChangedRow from reloading the
                            // chart that is already shown.
                            if (!grid1.Rows[value].Selected)
                            {
                                grid1.CurRow = null;
                                grid1.CurRow = grid1.Rows[value];
                                grid1.CurRowIndex = grid1.CurRow.Index;
                                grid1.Rows[value].EnsureVisible();
                                ChangedRow();
                            }
                        }
                        else
                            grid1.PerformAction(iGActions.UpLeft);
                    }
                    else if (grid1.Rows.Count > 0 && !grid1.Rows[0].Selected)
                    {
                        grid1.CurRow = null;
                        grid1.CurRow = grid1.Rows[0];
                        grid1.CurRowIndex = grid1.CurRow.Index;
                        grid1.Rows[0].EnsureVisible();
                        ChangedRow();
                    }
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }

        /// <summary>
        /// The ID comes from the combo box item, not from the rows, so after SetWatchlist the grid
        /// can show a list other than this one.
        /// </summary>
        public string WatchlistID
        {
            get
            {
                string ID = null;
                if (cmboWatchlist.SelectedItem != null)
                    ID = ((ExtendedComboBoxItem)this.cmboWatchlist.SelectedItem).ItemValue;
                return ID;
            }
            set
            {
                // The incoming ID goes through the service's validation first, and FillWatchlists
                // then rebuilds the combo and selects that ID, or the first item if it is not
                // listed.
                string newWatchlistId = WatchlistsService.Instance.ValidateWatchlistID(value);
                FillWatchlists(newWatchlistId);
            }
        }

        /// <summary>
        /// Wraps backwards from the active chart's symbol; with 3 rows and the active symbol at
        /// index 0, the index becomes -1 and the last row (index 2) is returned.
        /// </summary>
        public iGRow PreviousRow
        {
            get
            {
                if (this.grid1.Rows.Count == 0)
                    return null;

                var currentSymbol = _chartCenter.ActiveChartScreen.CompanySymbol;
                int rowIndex = -1;
                // If the active symbol is not in the grid, the index stays -1 and becomes -2
                // below, so the last row is returned as well.
                if (this.grid1.Rows.KeyExists(currentSymbol))
                    rowIndex = this.grid1.Rows[currentSymbol].Index;

                rowIndex--;

                if (rowIndex < 0)
                    return this.grid1.Rows[this.grid1.Rows.Count - 1];
                else
                    return this.grid1.Rows[rowIndex];
            }
        }

        /// <summary>
        /// Wraps forwards: with 3 rows and the active symbol at index 2, the index becomes 3 and
        /// row 0 is returned; an active symbol not in the grid gives -1 + 1 = 0, the first row.
        /// </summary>
        public iGRow NextRow
        {
            get
            {
                if (this.grid1.Rows.Count == 0)
                    return null;

                var currentSymbol = _chartCenter.ActiveChartScreen.CompanySymbol;
                int rowIndex = -1;
                if (this.grid1.Rows.KeyExists(currentSymbol))
                    rowIndex = this.grid1.Rows[currentSymbol].Index;

                rowIndex++;

                if (rowIndex >= this.grid1.Rows.Count)
                    return this.grid1.Rows[0];
                else
                    return this.grid1.Rows[rowIndex];
            }
        }

        /// <summary>
        /// Order matters: the controls are created before the grid is configured, and InitGrid adds
        /// the Code, Description and Sector columns that FillWatchlists' row loading writes into by
        /// name.
        /// </summary>
        public ChartCenterWatchlistControl(ChartCenterScreen chartCenter)
        {
            _chartCenter = chartCenter;

            _headerColor1 = CurrentTheme.ChartCenter_WatchList_Header_BackColor1;
            _headerColor2 = CurrentTheme.ChartCenter_WatchList_Header_BackColor2;
            _headerForeColor = CurrentTheme.ChartCenter_WatchList_Header_ForeColor;
            _gridBackColor = CurrentTheme.ChartCenter_WatchList_BackColor;
            // Only creates the components container and sets font scaling; the visible controls
            // are built by InitDesigner.
            InitializeComponent();

            InitDesigner();
            // The service can call WatchlistAdded, WatchlistDeleted and WatchlistUpdated from here
            // on; the Disposed handler wired below removes this registration.
            WatchlistsService.Instance.RegisterSubscriber(this);
            InitGrid();
            FillWatchlists();
            Disposed += ChartCenterWatchlistScreen_Disposed;
        }

        /// <summary>
        /// Builds the combo box and grid by hand; several grid settings here (row header visible,
        /// multi-row selection) are overridden later by InitGrid.
        /// </summary>
        private void InitDesigner()
        {
            cmboWatchlist = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
            cmboWatchlist.ComboBox_SelectedIndexChanged += CmboWatchlist_SelectedIndexChanged;

            grid1 = new CustomGrid();
            this.grid1.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(this.IGrid1_CellDynamicFormatting);
            this.grid1.KeyUp += new KeyEventHandler(this.IGrid1_KeyUp);
            this.grid1.MouseDown += new MouseEventHandler(this.IGrid1_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            // Layout and grid initialization are suspended so the property changes below are
            // applied together at EndInit and ResumeLayout.
            this.SuspendLayout();
            //
            // cmboWatchlist
            //
            this.cmboWatchlist.BackColor = CurrentTheme.Grid_Header_BackColor2;
            this.cmboWatchlist.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmboWatchlist.Location = new System.Drawing.Point(0, 0);
            this.cmboWatchlist.Margin = new System.Windows.Forms.Padding(0);
            this.cmboWatchlist.Name = "cmboWatchlist";
            this.cmboWatchlist.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.cmboWatchlist.SelectedIndex = -1;
            this.cmboWatchlist.SelectedItem = null;
            this.cmboWatchlist.Size = new System.Drawing.Size(320, 26);
            this.cmboWatchlist.TabIndex = 0;
            //
            // grid1
            //
            this.grid1.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Solid;
            this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid1.GridLines.ExtendMode = EvteRio.Windows.iGridLib.iGGridLinesMode.CellArea;
            this.grid1.Header.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
            this.grid1.Header.DrawSystem = false;
            this.grid1.Header.Height = 15;
            this.grid1.Header.HotTrackForeColor = System.Drawing.Color.Empty;
            this.grid1.HotTracking = false;
            this.grid1.LayoutObject.Flags = EvteRio.Windows.iGridLib.iGLayoutFlags.SizableCols | EvteRio.Windows.iGridLib.iGLayoutFlags.SizableRows | EvteRio.Windows.iGridLib.iGLayoutFlags.ShowGridLines | EvteRio.Windows.iGridLib.iGLayoutFlags.SplitterCols;
            this.grid1.Location = new System.Drawing.Point(0, 26);
            this.grid1.Name = "grid1";
            this.grid1.PageCapacity = 300;
            this.grid1.RowHeader.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
            this.grid1.RowHeader.DrawSystem = false;
            this.grid1.RowHeader.Visible = true;
            this.grid1.RowHeader.Width = 37;
            this.grid1.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
            this.grid1.ScrollBarSettings.UseXPStyles = false;
            this.grid1.SelCellsForeColor = System.Drawing.Color.Empty;
            this.grid1.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
            this.grid1.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
            this.grid1.ShowHorizontalGridlines = true;
            this.grid1.ShowVerticalGridlines = true;
            this.grid1.SingleClickEdit = true;
            this.grid1.Size = new System.Drawing.Size(320, 640);
            this.grid1.TabIndex = 2;
            this.grid1.TreeCol = null;
            this.grid1.TreeLines.Color = System.Drawing.SystemColors.WindowText;
            this.grid1.VerticalGridlinesColor = System.Drawing.SystemColors.ControlDark;
            // The Fill grid is added before the Top combo; WinForms docks from the back of the
            // z-order, so the combo takes the top strip first and the grid fills what remains.
            this.Controls.Add(this.grid1);
            this.Controls.Add(cmboWatchlist);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adds the three columns keyed by the VTConstants names and applies the user's grid color
        /// settings from ApplicationStateService.
        /// </summary>
        private void InitGrid()
        {
            grid1.BackColor = _gridBackColor;
            grid1.RowHeader.Visible = false;
            grid1.Header_BackColor1 = _headerColor1;
            grid1.Header_BackColor2 = _headerColor2;
            grid1.Header_ForeColor = _headerForeColor;

            //code
            var codeColumnInfo = AvailableColumnsService.Instance.GetColumnInfo(VTConstants.Code, true);
            // The code column shows a company icon next to the symbol text and cannot be shrunk
            // below 40 pixels.
            grid1.AddColumnWithIcons(VTConstants.Code, TcTextTranslation.ArabizingFormText(VTConstants.Code, 10), 70, codeColumnInfo.NeedNumbersFont, new List<ColumIconDetails>
            {
                new ColumIconDetails(GridIconType.Company, 1)
            }, true, false).MinWidth = 40;

            //description
            var descriptionColumnInfo = AvailableColumnsService.Instance.GetColumnInfo(VTConstants.Description, true);
            var descriptionColumn = grid1.AddColumnWithIcons(VTConstants.Description, TcTextTranslation.ArabizingFormText(VTConstants.Description, 11), 160, descriptionColumnInfo.NeedNumbersFont, new List<ColumIconDetails>
            {
                new ColumIconDetails(GridIconType.Company, 2)
            }, true, false);
            descriptionColumn.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            descriptionColumn.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            descriptionColumn.MinWidth = 80;

            //sector
            var sectorColumnInfo = AvailableColumnsService.Instance.GetColumnInfo(VTConstants.Sector, true);
            var sectorColumn = grid1.AddDefaultColumn(VTConstants.Sector, TcTextTranslation.ArabizingFormText(VTConstants.Sector, 12), 160, sectorColumnInfo.NeedNumbersFont, true, false);
            sectorColumn.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            sectorColumn.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            sectorColumn.MinWidth = 80;

            // Single-row selection replaces the MultiExtended mode set in InitDesigner, so
            // SelectedRows[0] is the only selected row that the rest of the control needs.
            grid1.SelectionMode = iGSelectionMode.One;
            grid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            grid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            grid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            grid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            grid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            grid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            grid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            grid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

            // The custom comparer, the before and after sort handlers and the header click counter
            // work together to give the sort behaviour described at _sortIndex.
            this.grid1.CustomSort += new EvteRio.Windows.iGridLib.iGCustomSortEventHandler(this.SortRequested);
            this.grid1.AfterContentsSorted += this.AfterSort;
            this.grid1.BeforeContentsSorted += this.BeforeSort;
            this.grid1.ColHdrClick += this.HeaderClicked;

            // Every resize re-spreads the spare width across the columns.
            this.grid1.Resize += GridWatchlist_Resize;
        }

        /// <summary>
        /// Clearing the sort object and reloading the rows puts the grid back in the order the
        /// watchlist service returns.
        /// </summary>
        private void ResetSort()
        {
            grid1.SortObject.Clear();
            LoadWatchlistCompaniesList(WatchlistID);
        }

        public bool WatchListExist(string watchlistId)
        {
            foreach (ExtendedComboBoxItem item in cmboWatchlist.Items)
                if (item.ItemValue == watchlistId)
                    return true;
            return false;
        }

        /// <summary>
        /// Rebuilds the combo with followed predefined watchlists first and user watchlists after,
        /// then selects the item whose ID matches selectedWatchlist.
        /// </summary>
        public void FillWatchlists(string selectedWatchlist = null)
        {
            try
            {
                cmboWatchlist.Items.Clear();
                var selectedIndex = -1;

                foreach (var predefinedWatchlist in WatchlistsService.Instance.GetPredefinedWatchlists().IgnoreUnFollowed())
                {
                    cmboWatchlist.Items.Add(new ExtendedComboBoxItem(predefinedWatchlist.ID, predefinedWatchlist.Name));
                    // Each match overwrites selectedIndex, so if the same ID appears twice the
                    // later item is selected.
                    if (!string.IsNullOrEmpty(selectedWatchlist) && predefinedWatchlist.ID == selectedWatchlist)
                        selectedIndex = cmboWatchlist.Items.Count - 1;
                }

                var userWatchlists = WatchlistsService.Instance.GetUserWatchlists(true);
                for (int i = 0; i < userWatchlists.Length; i++)
                {
                    var watchlist = userWatchlists[i];
                    cmboWatchlist.Items.Add(new ExtendedComboBoxItem(watchlist.ID, watchlist.Name));
                    if (!string.IsNullOrEmpty(selectedWatchlist) && watchlist.ID == selectedWatchlist)
                        selectedIndex = cmboWatchlist.Items.Count - 1;
                }

                // No match, or a null or empty request, leaves -1, which becomes 0 and selects the
                // first watchlist.
                selectedIndex = Math.Max(selectedIndex, 0);

                cmboWatchlist.SelectedIndex = selectedIndex;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Rebuilds all rows for the given watchlist and then reselects a symbol without notifying
        /// the chart center, because it sets Selected directly instead of going through ChangedRow.
        /// </summary>
        public void LoadWatchlistCompaniesList(string watchlistID)
        {
            try
            {
                grid1.Rows.Clear();
                // There is no catch here, so a failure in the service propagates to the caller,
                // but the finally block still resizes the columns.
                var companies = WatchlistsService.Instance.GetWatchlist(watchlistID).ToSymbols();

                for (int i = 0; i < companies.Count && i < companies.Count; i++)
                    AddCompanyToSelectedWatchlist(companies[i]);

                if (grid1.Rows.Count >= 1)
                {
                    // Prefers the previously selected symbol if it survived the reload, and
                    // otherwise the symbol of the active chart if that symbol is in the list.
                    if (!string.IsNullOrEmpty(SelectedSymbol) && grid1.Rows.KeyExists(SelectedSymbol))
                        grid1.Rows[SelectedSymbol].Selected = true;
                    else if (_chartCenter != null && _chartCenter.ActiveChartScreen != null &&
                             !string.IsNullOrEmpty(_chartCenter.ActiveChartScreen.CompanySymbol) &&
                             grid1.Rows.KeyExists(_chartCenter.ActiveChartScreen.CompanySymbol))
                        grid1.Rows[_chartCenter.ActiveChartScreen.CompanySymbol].Selected = true;
                }
            }
            finally
            {
                // Columns are fitted to content, that fitted width becomes each column's minimum,
                // and DoResize then adds the spare width on top.
                grid1.Cols.AutoWidth();
                UpdateColumnsMinimumWidth();
                DoResize();
            }
        }

        /// <summary>
        /// Rows are only added for symbols that have company info and are not yet present, so
        /// unknown symbols and duplicates in a watchlist are silently skipped.
        /// </summary>
        private void AddCompanyToSelectedWatchlist(string symbol)
        {
            var companyRowInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (companyRowInfo == null)
                return;

            if (grid1.Rows.KeyExists(symbol))
                return;

            var row = grid1.Rows.Add();
            row.Key = symbol;
            // The cell names here must match the VTConstants column keys used in InitGrid.
            row.Cells["Code"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyRowInfo, companyRowInfo.SymbolWithoutAbrv, GridIconType.Company);
            row.Cells["Description"].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyRowInfo, companyRowInfo.Name, GridIconType.Company);
            row.Cells["Sector"].Value = MarketsInfoService.Instance.GetCategoryName(symbol);
        }

        /// <summary>
        /// Pushes the selected row's symbol to the chart center; it does nothing without a chart
        /// center, rows, a selection or a non-empty key.
        /// </summary>
        private void ChangedRow()
        {
            try
            {
                if (null == _chartCenter)
                    return;

                if (grid1.Rows.Count < 1 || null == grid1.SelectedRows || grid1.SelectedRows.Count < 1)
                    return;

                var companySymbol = grid1.SelectedRows[0].Key;

                if (string.IsNullOrEmpty(companySymbol))
                    return;

                // The comparison is against the whole modifier state, so only Ctrl alone opens a
                // new tab; Ctrl+Shift falls through to the normal path.
                if (Control.ModifierKeys == Keys.Control)
                    _chartCenter.ShowChartInNewTab(new NewChartCenterTabParams(companySymbol));
                else if (_chartCenter.ActiveChartScreen == null)
                    _chartCenter.ShowChart(companySymbol);
                else if (!companySymbol.Equals(_chartCenter.ActiveChartScreen.CompanySymbol))
                    _chartCenter.ShowChart(companySymbol);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Returns the first symbol of the market that the grid's first row belongs to;
        /// SelectedSymbol matters only when the grid is empty, since any first row overwrites it.
        /// </summary>
        public string GetFirstSymbolFromCurrentWatchList()
        {
            string companySymbol = SelectedSymbol;
            if (grid1.Rows.Count > 0)
                companySymbol = grid1.Rows[0].Key;

            var market = string.Empty;
            // With no usable symbol, the first entry of the first followed predefined watchlist is
            // used, or null if no such watchlist exists.
            if (string.IsNullOrEmpty(companySymbol))
            {
                List<PredefinedWatchlistInfo> watchlists = WatchlistsService.Instance.GetPredefinedWatchlists().IgnoreUnFollowed();
                if (watchlists.Count == 0)
                    return null;

                string watchlistID = watchlists[0].ID;
                market = WatchlistsService.Instance.GetWatchlist(watchlistID)[0].Symbol;
            }
            else
            {
                // For example, if the first row is a company in a market with abbreviation M, the
                // result is the first company symbol the service lists for M.
                CompanyRowInfo companyRowInfo = MarketsInfoService.Instance.GetCompanyInfo(companySymbol);
                if (companyRowInfo != null)
                    market = MarketsInfoService.Instance.GetFirstCompanySymbolInMarket(companyRowInfo.Market.Abrv, false);
            }
            // An empty result is turned into null, so callers only need to check for null.
            if (!string.IsNullOrEmpty(market))
                return market;
            else
                return null;
        }

        /// <summary>
        /// Returns null for an index at or past the row count.
        /// </summary>
        public string GetRowKey(int rowIndex)
        {
            if (this.grid1.Rows.Count > rowIndex)
                return grid1.Rows[rowIndex].Key;
            return null;
        }

        public CustomGrid Grid => grid1;

        public bool CurrentWatchlistContainsSymbol(string compnaySymbol)
        {
            if (grid1.Rows.KeyExists(compnaySymbol))
                return true;

            return false;
        }

        /// <summary>
        /// Locks each column's current width as its minimum; called right after AutoWidth so the
        /// minimums are the content-fitted widths.
        /// </summary>
        private void UpdateColumnsMinimumWidth()
        {
            foreach (iGCol column in this.grid1.Cols)
                column.MinWidth = column.Width;
        }

        private int GetGridMinimumWidth()
        {
            int gridWidth = 0;
            foreach (iGCol column in this.grid1.Cols)
                gridWidth += column.MinWidth;
            return gridWidth;
        }

        /// <summary>
        /// Spreads the width left after the minimums evenly over the columns; with a 400 pixel
        /// grid, a visible 17 pixel scrollbar and minimums 70, 160 and 80, the gap is (383 - 310) /
        /// 3 = 24, giving widths 94, 184 and 104.
        /// </summary>
        private void DoResize()
        {
            // Returning early when there are no columns avoids dividing by zero below.
            if (grid1.Cols.Count == 0)
                return;

            int gridWidth = this.grid1.Width;
            if (this.grid1.VScrollBar.Visible)
                gridWidth -= this.grid1.VScrollBar.Width;

            // Integer division drops the remainder, so up to Cols.Count - 1 pixels stay unused
            // (one pixel in the example above).
            int visibleColumnsWidthGap = (gridWidth - GetGridMinimumWidth()) / grid1.Cols.Count;
            foreach (iGCol column in this.grid1.Cols)
            {
                column.Width = column.MinWidth + visibleColumnsWidthGap;
            }
        }

        private void GridWatchlist_Resize(object sender, EventArgs e)
        {
            this.DoResize();
        }

        /// <summary>
        /// Loads the rows of whichever watchlist the user or FillWatchlists has just selected in
        /// the combo.
        /// </summary>
        private void CmboWatchlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            var watchlistID = ((ExtendedComboBoxItem)this.cmboWatchlist.SelectedItem).ItemValue;
            LoadWatchlistCompaniesList(watchlistID);
        }

        /// <summary>
        /// Unregisters from WatchlistsService so the service stops calling back into a disposed
        /// control.
        /// </summary>
        public void ChartCenterWatchlistScreen_Disposed(object sender, EventArgs e)
        {
            WatchlistsService.Instance.RemoverSubscriber(this);
        }

        #region SortCodes
        /// <summary>
        /// Scrolls back to the top after every sort so the first row of the new order is visible.
        /// </summary>
        private void AfterSort(object sender, EventArgs e)
        {
            if (grid1.Rows.Count > 0)
                grid1.Rows[0].EnsureVisible();
        }

        /// <summary>
        /// On the third counted header click the count is reset and the watchlist is reloaded in
        /// its original order instead of sorted again.
        /// </summary>
        private void BeforeSort(object sender, System.EventArgs e)
        {
            try
            {
                if (_sortIndex == 3)
                {
                    _sortIndex = 0;
                    ResetSort();
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// While the click count is 0 the grid's own comparison result is kept; otherwise cells are
        /// compared as strings, invariant and case-insensitive.
        /// </summary>
        private void SortRequested(object sender, EvteRio.Windows.iGridLib.iGCustomSortEventArgs e)
        {
            if (_sortIndex != 0)
                e.Result = string.Compare(ConversionUtils.ToString(e.Value1), ConversionUtils.ToString(e.Value2), StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Only counts clicks; the sort itself is started by the grid, which raises
        /// BeforeContentsSorted and CustomSort.
        /// </summary>
        private void HeaderClicked(object sender, EvteRio.Windows.iGridLib.iGColHdrClickEventArgs e)
        {
            _sortIndex++;
        }
        #endregion

        /// <summary>
        /// Index symbols get the theme's sector background; other rows alternate between the two
        /// user colors, so rows 0 and 2 use color 1 and rows 1 and 3 use color 2.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                int rowIndex = e.RowIndex;
                iGCell gridCell = this.grid1.Cells[e.RowIndex, e.ColIndex];

                // The check uses the row key, i.e. the company symbol, not the displayed cell
                // text.
                if (MarketsInfoService.Instance.IsIndex(gridCell.RowKey))
                {
                    e.BackColor = CurrentTheme.ChartCenter_Watchlist_Grid_Sector_BackColor;
                }
                else
                {
                    e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
                    e.BackColor = rowIndex % 2 != 0 ? ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2 : ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// KeyUp fires after the grid has already moved its selection, so ChangedRow sees the newly
        /// selected row.
        /// </summary>
        private void IGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                ChangedRow();
        }

        /// <summary>
        /// Only the left button changes the chart; right clicks leave the chart as it is.
        /// </summary>
        private void IGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                ChangedRow();
        }

        /// <summary>
        /// If the added watchlist is the one on screen, only its rows are reloaded; otherwise the
        /// combo is rebuilt.
        /// </summary>
        public void WatchlistAdded(string watchlistID)
        {
            var selectedWatchListItem = (ExtendedComboBoxItem)this.cmboWatchlist.SelectedItem;
            if (selectedWatchListItem != null && selectedWatchListItem.ItemValue == watchlistID)
                LoadWatchlistCompaniesList(watchlistID);
            else
            {
                // A new list that is not a broker watchlist and not yet in the combo becomes the
                // selection; for example, with A shown and a new B added, the combo is refilled
                // selecting B, but if B is a broker watchlist, A stays selected.
                var isNeedListUpdate = !BrokersController.IsBrokerWatchlist(watchlistID) && !WatchListExist(watchlistID);
                FillWatchlists(selectedWatchListItem != null ? (!isNeedListUpdate ? selectedWatchListItem.ItemValue : watchlistID) : watchlistID);
            }
        }

        /// <summary>
        /// Keeps the current selection unless it is the deleted list or nothing is selected; a null
        /// ID makes FillWatchlists select the first item.
        /// </summary>
        public void WatchlistDeleted(string watchlistID)
        {
            var selectedWatchListItem = (ExtendedComboBoxItem)this.cmboWatchlist.SelectedItem;
            string watchListID = null;
            if (selectedWatchListItem != null && selectedWatchListItem.ItemValue != watchlistID)
                watchListID = selectedWatchListItem.ItemValue;
            FillWatchlists(watchListID);
        }

        /// <summary>
        /// Reloads rows only when the updated watchlist is the one currently selected in the combo.
        /// </summary>
        public void WatchlistUpdated(string watchlistID)
        {
            var selectedWatchListItem = (ExtendedComboBoxItem)this.cmboWatchlist.SelectedItem;
            if (selectedWatchListItem == null)
                return;

            if (selectedWatchListItem.ItemValue != watchlistID)
                return;

            LoadWatchlistCompaniesList(watchlistID);
        }

        /// <summary>
        /// Loads rows without touching the combo, so WatchlistID still reports the combo's
        /// selection afterwards.
        /// </summary>
        public void SetWatchlist(string watchlistID)
        {
            LoadWatchlistCompaniesList(watchlistID);
        }

        /// <summary>
        /// Reads the grid's current row index rather than the selection, and treats an empty key,
        /// the key "Watchlists" or a key starting with "Chart_Watchlist_" as having no symbol.
        /// </summary>
        public string GetCompanySymbol()
        {
            if (grid1.Rows.Count < 1)
                return null;

            string symbol = grid1.Rows[this.grid1.CurRowIndex].Key;
            if (string.IsNullOrEmpty(symbol) || symbol == "Watchlists" || symbol.StartsWith("Chart_Watchlist_"))
                return null;

            return symbol;
        }

        #region Constants
        /// <summary>
        /// These names serve as both column keys and translation keys, and must match the literal
        /// cell names used in AddCompanyToSelectedWatchlist.
        /// </summary>
        private struct VTConstants
        {
            internal static string Code = "Code";
            internal static string Description = "Description";
            internal static string Sector = "Sector";
        } 
        #endregion
        /// <summary>
        /// Disposes the components container created in InitializeComponent before the base class
        /// disposes the child controls.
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
    }
}
