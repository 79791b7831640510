/*
 * Drives the market watch grid: it takes the screen's grid and theme images, then reacts to the
 * grid's hover, paint, sort, resize, mouse and key events. Hover handlers track which tooltip is
 * open in `_CM_CurrentSrceen`, the three `_IsActive` flags and `_CM_CurrentCell`, and close it
 * again on leave. Formatting and content handlers colour and fill each cell from screen state,
 * services and conditional formats. `FillIGridImageList` must run before content events use its
 * image indexes. `UpdateVisibleColumns` syncs columns with the screen properties, pins the four
 * icon columns first, then resets sortability via `_columnsAddedAfterUpdateSortingState`.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.VisualBasic;
using Common;
using Common.ServerLogger;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.ToolTips;
using FenvoVo.CustomControls.CustomGridControl;
using Common.Market;
using FenvoVo.Forms.MessageBox.Service;
using ObtaRia;
using TickerChartLive_Properties;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.GenericColumn;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.Notes;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Grid;
using System.Linq;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.CompanyAnnouncements;
using TickerChartLive.Views.Screens.MyScreen;
using TickerChartLive.Views.Screens.FinancialStatements.FinancialData;
using TickerChartLive.Views.Screens.MarketDepth;
using TickerChartLive.Views.Screens.HistoricalLiquidity;
using TickerChartLive.Views.Screens.CompanyTradeSummary;
using TickerChartLive.Views.Screens.InstantLiquidity;
using TickerChartLive.Views.Screens.CompanyAnalysis;
using TickerChartLive.Views.Screens.CompanyTrades;
using TickerChartLive.Views.Screens.DetailedQuote;
using TickerChartDocking.Docking;
using TickerChartLive.Services;
using TickerChartLive.Views.ToolTips.Annotations;
using TickerChartLive.Views.ToolTips.MarketWatch;
using TickerChartLive.Views.Dialogs.Notes;
using TickerChartLive.Views.Dialogs.Alerts;

namespace TickerChartLive.Views.Screens.MarketWatch
{
	// Class MarketWatchScreenGrid
	// Description: this class is used to modify the grid of market watch and manage grid actions
	//
	// List of methods:
	// 		FillIGridImageList(void) [Void]
	// 		VisibleRowIndexByRowIndex(rowIndex) [Integer]
	// 		VisibleRowIndexByRowYLocation(rowYLocation) [Integer]
	// 		UpdateVisibleColumns(void) [Void]
	// 		AddGenericColumn(columnInfo) [Void]
	// 		GetPropertiesVisibleColumns(void) [Array of String]
	// 		ResetSorting(void) [Void]
	// 		ChangedRow(void) [Void]
	// 		GetColWidth(colKey) [Integer]
	// 		IsColumnUsedInGrid(colId) [Boolean]
	// 		UpdateColumnsSortingState(void) [Void]
	//
    public class MarketWatchScreenGrid
    {
		#region Variables
        /// <summary>
        /// Owning screen; all grid access, properties, watchlist state, row info and auto-linking
        /// go through it.
        /// </summary>
        MarketWatchScreen _screen;

        /// <summary>
        /// Up and down direction images from the theme; the alerts column draws the up image for
        /// active alerts and the down image for deactivated ones.
        /// </summary>
        Bitmap _cellUpBitmap;
		Bitmap _cellDownBitmap;
		/// <summary>
		/// The same theme down and up images, added last to the image lists as red then green, so
		/// index Count-2 is red and Count-1 is green.
		/// </summary>
		Bitmap _redArrowImage;
		Bitmap _greenArrowImage;
		/// <summary>
		/// Arrow drawn to the left of a section name in manual group rows, mirrored for Arabic
		/// layouts.
		/// </summary>
		Bitmap _sectionArrowImage;
		/// <summary>
		/// Header icons for the four fixed value columns; the header foreground handler draws them
		/// centred, but only while the column is not sorted.
		/// </summary>
		Bitmap _accumulatedLossesHeaderImage;
		Bitmap _notesHeaderImage;
		Bitmap _alertsHeaderImage;
		Bitmap _newsHeaderImage;
		/// <summary>
		/// Theme font used to measure and draw section names in group rows.
		/// </summary>
		FontMapper _fontMapper;

        /// <summary>
        /// The same grid object as `_screen.CustomIGrid1`; code in this class uses both references
        /// for the same grid.
        /// </summary>
        public CustomGrid _MarketWatchGrid;

        /// <summary>
        /// Back and fore colours given to every manual group (section) row, ahead of any other
        /// formatting rule.
        /// </summary>
        private Color _sectionRowBackColor;
        private Color _sectionRowForeColor;

        /// <summary>
        /// Keys of columns whose sort type `UpdateColumnsSortingState` toggles: `NotSet` while the
        /// watchlist has sections, `Generic` otherwise. Keys are added when a sortable column or a
        /// fixed value column is created and removed when the grid removes the column.
        /// </summary>
        List<string> _columnsAddedAfterUpdateSortingState = new List<string>();

        /// <summary>
        /// Track which hover tooltip is open so mouse-move and mouse-leave hide exactly that
        /// tooltip and no others.
        /// </summary>
        private bool _MarketWatch_Grid_CM_Symbol_Column_IsActive = false;
        private bool _MarketWatch_Grid_CM_IsQuotesOnly_Column_IsActive = false;
        private bool _MarketWatch_Grid_CM_IsDelayed_Column_IsActive = false;

        /// <summary>
        /// Current hover tooltip code; each branch returns early when its own code is already set,
        /// so moving inside one cell does not reopen the tooltip on every mouse move.
        /// </summary>
        int _CM_CurrentSrceen; // 0 none , 1 notes , 2 accumulated losses , 3 alert , 4 news , 6 delayed , 7 quotesonly
        /// <summary>
        /// Cell under the pointer, or null after leave; `IGrid_CellDynamicContents` compares it
        /// with each cell to pick the hover image for technical strategy cells.
        /// </summary>
        private iGCell _CM_CurrentCell;

        /// <summary>
        /// Set by a row-divider double-click so that the `MouseDoubleClick` raised by the same
        /// gesture is ignored once instead of opening a screen.
        /// </summary>
        private bool _isResizeStart = false;
        /// <summary>
        /// Set when the header of a column that is already the primary descending sort is clicked;
        /// the next `BeforeContentsSorted` clears it, drops all sort criteria and restores
        /// watchlist order.
        /// </summary>
        private bool _firstSortAfterSectionSortingFinished = false;

        /// <summary>
        /// Kept in step with the grid `ImageList`: three direction arrows, then every icon from
        /// `GridIconsManager`, then red and green arrows. Stays null until `FillIGridImageList`
        /// runs.
        /// </summary>
        List<Image> _currenttemImages;
		#endregion

		#region Constructor

        /// <summary>
        /// Takes the screen's grid, the images and colours it draws with from the current theme,
        /// and wires the grid's events to this class's handlers.
        /// </summary>
        public MarketWatchScreenGrid(MarketWatchScreen screen)
        {
            // Grid and theme resources are captured once here; a theme change later does not
            // update these cached images and colours.
            _screen = screen;
            _MarketWatchGrid = screen.CustomIGrid1;

            _fontMapper = Main.CurrentTheme.NormalFont;
            // The theme up image serves as both the cell-up and the green arrow, and the down
            // image as both the cell-down and the red arrow.
            _cellUpBitmap = (Bitmap)Main.CurrentTheme.Grid_DirectionArrowImage_Up;
            _cellDownBitmap = (Bitmap)Main.CurrentTheme.Grid_DirectionArrowImage_Down;
            _greenArrowImage = (Bitmap)Main.CurrentTheme.Grid_DirectionArrowImage_Up;
            _redArrowImage = (Bitmap)Main.CurrentTheme.Grid_DirectionArrowImage_Down;
            _sectionArrowImage = (Bitmap)Main.CurrentTheme.ArrowDown;
            // Header icons are stored through the private properties that the header foreground
            // handler reads.
            AccumulatedLossesHeaderImage = (Bitmap)Main.CurrentTheme.Grid_Flag_Hdr;
            NotesHeaderImage = (Bitmap)Main.CurrentTheme.Grid_Note_Hdr;
            AlertsHeaderImage = (Bitmap)Main.CurrentTheme.Grid_Alert_Hdr;
            NewsHeaderImage = (Bitmap)Main.CurrentTheme.Grid_News_Hdr;
            // Section rows take the watchlist sector back colour and the general grid fore colour.
            _sectionRowBackColor = Main.CurrentTheme.ChartCenter_Watchlist_Grid_Sector_BackColor;
            _sectionRowForeColor = Main.CurrentTheme.Grid_ForeColor;

            // Hover events drive tooltips, formatting and content events drive cell appearance,
            // sort events make up the three-click sort cycle, and mouse and key events drive
            // auto-linking, context menus and double-click actions.
            _MarketWatchGrid.CellMouseMove += IGrid1_CellMouseMove;
            _MarketWatchGrid.CellMouseLeave += IGrid1_CellMouseLeave;
            _MarketWatchGrid.ColumRemoved += MarketWatchGrid_ColumRemoved;
            _MarketWatchGrid.CustomDrawCellGetWidth += IGrid1_CustomDrawCellGetWidth;
            _MarketWatchGrid.BeforeContentsSorted += IGrid1_BeforeContentsSorted;
            _MarketWatchGrid.AfterContentsSorted += IGrid1_AfterContentsSorted;
            _MarketWatchGrid.CustomDrawCellBackground += IGrid1_CustomDrawCellBackground;
            _MarketWatchGrid.CellDynamicFormatting += IGrid1_CellDynamicFormatting;
            _MarketWatchGrid.CellDynamicContents += IGrid_CellDynamicContents;
            _MarketWatchGrid.CellDrawnImage += IGrid1_CellDrawnImage;
            _MarketWatchGrid.RowHeightChanging += IGrid1_RowHeightChanging;
            _MarketWatchGrid.SelectionStartChange += IGrid1_SelectionStartChange;
            _MarketWatchGrid.RowDividerDoubleClick += IGrid1_RowDividerDoubleClick;
            _MarketWatchGrid.ColHdrClick += IGrid1_ColHdrClick;
            _MarketWatchGrid.CustomDrawColHdrBackground += IGrid1_CustomDrawColHdrBackground;
            _MarketWatchGrid.CustomDrawColHdrForeground += IGrid1_CustomDrawColHdrForeground;
            _MarketWatchGrid.KeyUp += IGrid1_KeyUp;
            _MarketWatchGrid.MouseDown += IGrid1_MouseDown;
            _MarketWatchGrid.MouseDoubleClick += IGrid1_MouseDoubleClick;
        }

		#endregion

		#region Properties
        /// <summary>
        /// Plain private wrappers over the header image fields, set in the constructor and read
        /// only by the header foreground drawing.
        /// </summary>
        private Bitmap AccumulatedLossesHeaderImage
        {
            get { return _accumulatedLossesHeaderImage; }
            set { _accumulatedLossesHeaderImage = value; }
        }

        private Bitmap NotesHeaderImage
        {
            get { return _notesHeaderImage; }
            set { _notesHeaderImage = value; }
        }

        private Bitmap AlertsHeaderImage
        {
            get { return _alertsHeaderImage; }
            set { _alertsHeaderImage = value; }
        }

        private Bitmap NewsHeaderImage
        {
            get { return _newsHeaderImage; }
            set { _newsHeaderImage = value; }
        }
        #endregion

        #region Event Handlers


		#region MarketWatch Grid CM_Symbol_Column Start
        /// <summary>
        /// Shows a tooltip that depends on the hovered column: note text, accumulated-loss details,
        /// pending alerts, news titles, or the delayed/quotes-only notice for technical strategy
        /// cells. Any other column closes whatever tooltip is open.
        /// </summary>
        private void IGrid1_CellMouseMove(object sender, iGCellMouseMoveEventArgs e)
        {
            try
            {
                iGCell cell = _MarketWatchGrid.Cells[e.RowIndex, e.ColIndex];

                // Group rows leave all hover state unchanged, so a tooltip opened on the previous
                // cell stays open until the pointer leaves that cell.
                if (cell.Row.Type == iGRowType.ManualGroupRow)
                    return;

                // The current cell is recorded before any early return, so the repaint of
                // technical strategy cells still follows the pointer when no tooltip is shown.
                _CM_CurrentCell = cell;

                String key = cell.RowKey;

                if (cell.ColKey == "colNotesValue")//notes column
                {
                    // Notes tooltip already open: return without showing it again.
                    if (_CM_CurrentSrceen == 1)
                        return;

                    // Only companies that have a note get a tooltip; `GetNote` is still
                    // null-checked because the lookup can return nothing.
                    if (!NotesService.Manager.IsCompanyHaveNote(key))
                        return;
                    cls_NoteInfo note = NotesService.Manager.GetNote(key);

                    if (note == null)
                        return;

                    CustomTextToolTip.Instance.ToolTipText = note.NoteText;
                    // Tooltip is anchored 4 px below the cell's bottom edge, in screen
                    // coordinates; for bounds (10, 40, w, 21) the grid point is (10, 65).
                    ToolTipService.Instance.Show(CustomTextToolTip.Instance, _screen.CustomIGrid1, _screen.CustomIGrid1.PointToScreen(new Point(e.Bounds.X, e.Bounds.Y + e.Bounds.Height + 4)));

                    _CM_CurrentSrceen = 1;
                }
                else if (cell.ColKey == "colColumnsWithAccumulatedLossesValue")//accumulated losses column
                {
                    // Accumulated-loss branch; it runs only for a non-null row key that is present
                    // in the loser-companies flag dictionary.
                    if (_CM_CurrentSrceen == 2)
                        return;

                    if (key == null)
                        return;

                    if (!ApplicationStateService.Instance.ApplicationProperties.LoserCompaniesFlag.CompanyFlag.ContainsKey(cell.RowKey))
                        return;

                    // Closes the liquidity and detailed-quote tooltips first, so only the
                    // accumulated-loss tooltip shows over the cell.
                    ToolTipService.Instance.Hide(ToolTipType.InstantLiquidity);
                    ToolTipService.Instance.Hide(ToolTipType.HistoricalLiquidity);
                    ToolTipService.Instance.Hide(ToolTipType.DetailedQuote);

                    // Sets the symbol-column flag; moving to an ordinary column or leaving the
                    // cell then hides the `HistoricalLiquidity` tooltip type.
                    _MarketWatch_Grid_CM_Symbol_Column_IsActive = true;

                    CompanyAccumulatedLossToolTip.Instance.CompanySymbol = cell.RowKey;

                    ToolTipService.Instance.Show(CompanyAccumulatedLossToolTip.Instance, _screen.CustomIGrid1, _screen.CustomIGrid1.RectangleToScreen(e.Bounds));

                    _CM_CurrentSrceen = 2;
                }
                else if (cell.ColKey == "colAlertsValue" && _screen.IsAlertsAuthorized)//alert column
                {
                    // Alerts tooltip: requires alert authorization on the screen and at least one
                    // uncompleted alert for the symbol; its text is the combined alert messages.
                    if (_CM_CurrentSrceen == 3)
                        return;

                    if (AlertsService.Instance.Alerts.GetAllUnCompletedAlertsForSymbol(cell.RowKey).Count == 0)
                        return;

                    CustomTextToolTip.Instance.ToolTipText = AlertsService.Instance.GetCompanyAlertsMessages(cell.RowKey);
                    ToolTipService.Instance.Show(CustomTextToolTip.Instance, _screen.CustomIGrid1, _screen.CustomIGrid1.PointToScreen(new Point(e.Bounds.X, e.Bounds.Y + e.Bounds.Height + 4)));

                    _CM_CurrentSrceen = 3;
                }
                else if (cell.ColKey == "colNewsValue")//news column
                {
                    // The cast runs before the duplicate check, so a news cell whose value is not
                    // a `MarketWatchNewsColumn` throws here, and the outer catch logs it.
                    MarketWatchNewsColumn colItem = (MarketWatchNewsColumn)cell.Value;

                    if (_CM_CurrentSrceen == 4)
                        return;

                    // No tooltip when both the analysis count and the news count are zero, or when
                    // no title is found.
                    if (colItem.AnalysisValue == 0 && colItem.NewsValue == 0)
                        return;

                    String value = colItem.GetNewsTitle(cell.RowKey);

                    if (string.IsNullOrEmpty(value))
                        return;

                    CustomTextToolTip.Instance.ToolTipText = value;
                    ToolTipService.Instance.Show(CustomTextToolTip.Instance, _screen.CustomIGrid1, _screen.CustomIGrid1.PointToScreen(new Point(e.Bounds.X, e.Bounds.Y + e.Bounds.Height + 4)));

                    _CM_CurrentSrceen = 4;
                }
                else if (TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(cell.ColKey))
                {
                    // Technical strategy cells show a notice only for companies without real-time
                    // data or with quotes-only support; real-time full-data companies get no
                    // tooltip.
                    if (_CM_CurrentSrceen == 7)
                        return;

                    CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(cell.RowKey);
                    if (company == null)
                        return;

                    // Delayed is tested before quotes-only, so a company that is both gets the
                    // delayed-market notice.
                    bool isDelayed = !company.Market.HasRealTimeData;
                    bool isQuotesOnly = MarketsInfoService.Instance.IsCompanySupportQuotesOnly(company.Symbol);

                    if (!isDelayed && !isQuotesOnly)
                        return;

                    if (isDelayed)
                    {
                        // Two-step check: first close an open notice if the pointer has left the
                        // bounds, then open it when the pointer is inside and nothing is open.
                        // Repeated moves inside the cell therefore do nothing.
                        if (this._MarketWatch_Grid_CM_IsDelayed_Column_IsActive)
                        {
                            if (!e.Bounds.Contains(e.MousePos))
                            {
                                this._MarketWatch_Grid_CM_IsDelayed_Column_IsActive = false;
                                this._CM_CurrentSrceen = 0;
                                ToolTipService.Instance.Hide(ToolTipType.UnAuthorizedFeatureDialog_AnnotationsDelayed);
                            }
                        }

                        if (!this._MarketWatch_Grid_CM_IsDelayed_Column_IsActive)
                        {
                            if (e.Bounds.Contains(e.MousePos))
                            {
                                this._MarketWatch_Grid_CM_IsDelayed_Column_IsActive = true;
                                _CM_CurrentSrceen = 6;
                                ToolTipService.Instance.Show(UnauthorizedFeatureForDelayedMarketAnnotationToolTip.Instance(FeatureType.TechnicalStrategy, company.Symbol), this._screen.CustomIGrid1, this._screen.CustomIGrid1.RectangleToScreen(e.Bounds));
                            }
                        }
                    }
                    else if (isQuotesOnly)
                    {
                        // Quotes-only notice follows the same close-then-open steps as the delayed
                        // branch, with its own flag and tooltip type.
                        if (_MarketWatch_Grid_CM_IsQuotesOnly_Column_IsActive)
                        {
                            if (!e.Bounds.Contains(e.MousePos))
                            {
                                _MarketWatch_Grid_CM_IsQuotesOnly_Column_IsActive = false;
                                _CM_CurrentSrceen = 0;
                                ToolTipService.Instance.Hide(ToolTipType.UnAuthorizedFeatureDialog_QuotesOnly);
                            }
                        }

                        if (!_MarketWatch_Grid_CM_IsQuotesOnly_Column_IsActive)
                        {
                            if (e.Bounds.Contains(e.MousePos))
                            {
                                _MarketWatch_Grid_CM_IsQuotesOnly_Column_IsActive = true;
                                _CM_CurrentSrceen = 7;
                                ToolTipService.Instance.Show(CompanySupportQuotesOnlyToolTip.Instance, this._screen.CustomIGrid1, this._screen.CustomIGrid1.RectangleToScreen(e.Bounds));
                            }
                        }
                    }
                }
                else
                {
                    // Moving onto any other column clears the tooltip code and every active flag,
                    // hiding each related tooltip type, so the next special cell starts fresh.
                    if (_CM_CurrentSrceen > 0)
                    {
                        _CM_CurrentSrceen = 0;
                        ToolTipService.Instance.Hide(ToolTipType.DetailedQuote);
                    }

                    if (_MarketWatch_Grid_CM_Symbol_Column_IsActive)
                    {
                        _MarketWatch_Grid_CM_Symbol_Column_IsActive = false;
                        ToolTipService.Instance.Hide(ToolTipType.HistoricalLiquidity);
                    }

                    if (_MarketWatch_Grid_CM_IsDelayed_Column_IsActive)
                    {
                        _MarketWatch_Grid_CM_IsDelayed_Column_IsActive = false;
                        ToolTipService.Instance.Hide(ToolTipType.UnAuthorizedFeatureDialog_AnnotationsDelayed);
                    }

                    if (_MarketWatch_Grid_CM_IsQuotesOnly_Column_IsActive)
                    {
                        _MarketWatch_Grid_CM_IsQuotesOnly_Column_IsActive = false;
                        ToolTipService.Instance.Hide(ToolTipType.UnAuthorizedFeatureDialog_QuotesOnly);
                    }
                }

                // Repainting the hovered cell lets `IGrid_CellDynamicContents` swap the arrow
                // image for the cell now under the pointer.
                _screen.CustomIGrid1.Invalidate(cell.Bounds);
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        /// <summary>
        /// Mirrors the reset for ordinary columns and also forgets the current cell, so no
        /// technical strategy cell keeps its hover image.
        /// </summary>
        private void IGrid1_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            try
            {
                _CM_CurrentCell = null;
                if (_CM_CurrentSrceen > 0)
                {
                    _CM_CurrentSrceen = 0;
                    ToolTipService.Instance.Hide(ToolTipType.DetailedQuote);

                    // Repaints the cell being left only when a tooltip code was set; the cell is
                    // found from the leave event's row and column indices.
                    iGCell cell = _MarketWatchGrid.Cells[e.RowIndex, e.ColIndex];
                    _screen.CustomIGrid1.Invalidate(cell.Bounds);
                }

                if (_MarketWatch_Grid_CM_Symbol_Column_IsActive)
                {
                    _MarketWatch_Grid_CM_Symbol_Column_IsActive = false;
                    ToolTipService.Instance.Hide(ToolTipType.HistoricalLiquidity);
                }

                if (_MarketWatch_Grid_CM_IsDelayed_Column_IsActive)
                {
                    _MarketWatch_Grid_CM_IsDelayed_Column_IsActive = false;
                    ToolTipService.Instance.Hide(ToolTipType.UnAuthorizedFeatureDialog_AnnotationsDelayed);
                }

                if (_MarketWatch_Grid_CM_IsQuotesOnly_Column_IsActive)
                {
                    _MarketWatch_Grid_CM_IsQuotesOnly_Column_IsActive = false;
                    ToolTipService.Instance.Hide(ToolTipType.UnAuthorizedFeatureDialog_QuotesOnly);
                }
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }
        #endregion

        #region MarketWatch Grid CM_Symbol_Column End

        /// <summary>
        /// Removing a column changes the data the screen needs, so the subscription update is
        /// scheduled; the key is also dropped from sort tracking so a re-added column is tracked
        /// afresh.
        /// </summary>
        private void MarketWatchGrid_ColumRemoved(object sender, iGColRemoveEventArgs e)
        {
            _screen.CallSubscriptionTopicUpdatedWithDelay();

            if (_columnsAddedAfterUpdateSortingState.Contains(e.Colkey))
                _columnsAddedAfterUpdateSortingState.Remove(e.Colkey);
        }

        private void IGrid1_CustomDrawCellGetWidth(object sender, iGCustomDrawCellGetWidthEventArgs e)
        {
            // Only the two signal columns report a custom width; for other columns `e.Width` keeps
            // the value the grid supplied.
            iGCell cell = _MarketWatchGrid.Cells[e.RowIndex, e.ColIndex];

            if (cell.ColKey != "collastsinglesignalname" && cell.ColKey != "collastsinglesignaldate")
                return;

            // No signal in the cell's aux value leaves the default width.
            SignalScopeRecordInfo signal = (SignalScopeRecordInfo)cell.AuxValue;
            if (signal == null)
                return;

            String text = signal.SignalText;
            float textWidth;

            // Both signal columns measure `SignalText` in the column's font.
            SizeF textSize = e.G.MeasureString(text, _MarketWatchGrid.GetColumnFont(e.RowIndex, e.ColIndex, false));

            // Adds 40 px of fixed padding to the text width; text measuring 57.3 px gives 97.3,
            // and the ceiling gives 98.
            textWidth = textSize.Width + 30 + 10;

            e.Width = (int)Math.Ceiling(textWidth);
        }

        void IGrid1_AfterContentsSorted(object sender, EventArgs e)
        {
            try
            {
                // After every sort the first row is scrolled into view; an empty grid is skipped
                // because `Rows[0]` would not exist.
                if (_screen.CustomIGrid1.Rows.Count > 0)
                    _screen.CustomIGrid1.Rows[0].EnsureVisible();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        void IGrid1_CustomDrawCellBackground(object sender, iGCustomDrawCellEventArgs e)
        {
            try
            {
                // Reads the cell as a percentage: every "%" is stripped (start 1, count -1, binary
                // compare) and the rest is converted to a double.
                double percentValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(Strings.Replace(ConversionUtils.ToString(_screen.CustomIGrid1.Cols[e.ColIndex].Cells[e.RowIndex].Value), "%", "", 1, -1, CompareMethod.Binary));

                int x = e.Bounds.X;
                int y = e.Bounds.Y;
                // The cell is split into a buy part of percent/100 of the width (truncated) and a
                // sell part holding the rest; width 101 at 33.3 gives buy 33 and sell 68.
                int buyWidth = (int)(e.Bounds.Width * percentValue / 100);
                int sellWidth = e.Bounds.Width - buyWidth;
                int height = e.Bounds.Height;

                int buyStart = 0;
                int sellStart = 0;
                // Left-to-right puts buy on the left and sell after it; Arabic puts sell on the
                // left and starts buy at the sell width, mirroring the bar.
                if (!GlobalFlags.IsArabic)
                {
                    buyStart = 0;
                    sellStart = buyWidth;
                }
                else
                {
                    buyStart = sellWidth;
                    sellStart = 0;
                }

                // The bar is drawn one pixel shorter when horizontal gridlines are hidden.
                if (!_screen.CustomIGrid1.ShowHorizontalGridlines)
                    height = height - 1;

                // Each brush is created per paint and disposed by its `using` block.
                using (var brush = new SolidBrush(ObtaRia.Main.CurrentTheme.Grid_LiquidityBar_BackColor_UpColor))
                    e.Graphics.FillRectangle(brush, x + buyStart, y, buyWidth, height);

                using (var brush = new SolidBrush(ObtaRia.Main.CurrentTheme.Grid_LiquidityBar_BackColor_DownColor))
                    e.Graphics.FillRectangle(brush, x + sellStart, y, sellWidth, height);
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                // Later rules override earlier ones: section colours, then a return for
                // highlighted cells, then alternating default colours, column scheme colours,
                // index and limit tints, value-based fore colour, and conditional formatting last.
                iGCell cell = _screen.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

                if (cell.Row.Type == iGRowType.ManualGroupRow)
                {
                    e.BackColor = _sectionRowBackColor;
                    e.ForeColor = _sectionRowForeColor;

                    return;
                }

                // Cells that the real-time updater is highlighting keep the colours it gave them;
                // nothing here overrides them.
                if (_screen.MarketWatch_RealTime.IsHighlighted(cell.RowKey, cell.ColKey))
                    return;

                int rowIndex = e.RowIndex;

                // With sections, the row index used for striping is the value stored for this
                // company in `WatchlistWithSectionComapniesByOrder`, not the company's own grid
                // position.
                if (_screen.MarketWatch_Watchlist.IsWatchlistContainsSections && _screen.MarketWatch_Watchlist.WatchlistWithSectionComapniesByOrder.ContainsKey(cell.RowKey))
                    rowIndex = _screen.MarketWatch_Watchlist.WatchlistWithSectionComapniesByOrder[cell.RowKey];

                int visibleRowIndex = VisibleRowIndexByRowIndex(rowIndex);

                // Odd visible indexes use colour 1 and even ones use colour 2; index 3 gets
                // `DefaultColumnColor1`.
                e.BackColor = (visibleRowIndex % 2 != 0) ? ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1 : ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2;
                e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

                // A colour set for the column in the screen properties wins; otherwise the
                // column's theme colour kind picks one of four grid colour sets. An unknown kind
                // or column leaves `colsColor` null.
                clsMarketWatchColumnColor colsColor = _screen.MarketWatchProperties.ColumnsColors.ColumnDefaults(cell.ColKey);
                if (colsColor == null)
                {
                    AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo(cell.ColKey, true);
                    if (columnInfo != null)
                    {
                        switch (columnInfo.ThemeColor)
                        {
                            case ColumnColor.DefaultColor:
                                colsColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                                break;
                            case ColumnColor.UpColor:
                                colsColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                                break;
                            case ColumnColor.DownColor:
                                colsColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                                break;
                            case ColumnColor.PriceColor:
                                colsColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                                break;
                        }
                    }
                }

                // With no colour scheme, only the default striping applies: row-info colours,
                // index colours and conditional formatting are all skipped.
                if (colsColor != null)
                {
                    e.BackColor = (visibleRowIndex % 2 != 0) ? colsColor.Odd_BackColor : colsColor.Even_BackColor;
                    Color foreColor = (visibleRowIndex % 2 != 0) ? colsColor.Odd_ForeColor : colsColor.Even_ForeColor;

                    if (_screen.GridRowsInfo.ContainsKey(cell.RowKey))
                    {
                        GridRowInfo rowInfo = _screen.GridRowsInfo[cell.RowKey];

                        // Index rows get the screen's index colours only when that option is on
                        // and the watchlist has no sections.
                        if (_screen.MarketWatchProperties.UseIndexesDifferentColors && rowInfo.IsIndex && !_screen.MarketWatch_Watchlist.IsWatchlistContainsSections)
                        {
                            e.BackColor = _screen.MarketWatchProperties.Index_BackColor;
                            foreColor = _screen.MarketWatchProperties.Index_ForeColor;
                        }

                        // Limit-up and limit-down rows get a translucent tint (alpha 50) of the
                        // price up or down colour, replacing the index back colour. Limit-up is
                        // checked first, and neither applies with sections.
                        if (!_screen.MarketWatch_Watchlist.IsWatchlistContainsSections)
                        {
                            if (rowInfo.IsLimitUp)
                                e.BackColor = Color.FromArgb(50, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor);
                            else if (rowInfo.IsLimitDown)
                                e.BackColor = Color.FromArgb(50, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor);
                        }

                        // Whole-row mode colours every column's text by net change, where values
                        // above 0 are up and 0 or null is down. Tick mode uses the last direction
                        // brush. With neither mode set, the text stays the default font colour,
                        // not the column scheme colour.
                        if (_screen.MarketWatchProperties.ColorEntireRow)
                        {
                            if (_screen.MarketWatchProperties.WithUpDownNetChange)
                            {
                                double value = (rowInfo.ChangePoint == null) ? 0.0 : rowInfo.ChangePoint.DoubleValue;

                                e.ForeColor = (value > 0.0) ? ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor : ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                            }
                            else if (_screen.MarketWatchProperties.WithUpDownTick)
                            {
                                e.ForeColor = (rowInfo.Directions.LastItemValue == null) ? e.ForeColor : rowInfo.Directions.LastItemValue.Brush.Color;
                            }
                        }
                        else
                        {
                            // Per-column mode: signed value columns get up, down or unchanged
                            // colours by sign, and all other columns take the scheme's odd or even
                            // fore colour.
                            switch (cell.ColKey)
                            {
                                case "colpercentagechange":
                                case "colchangepercent":
                                    // Zero or missing change percent leaves the default font
                                    // colour in place; for example, -0.4 gives `PriceDownColor`.
                                    double changePercentage = (rowInfo.ChangePercent == null) ? 0.0 : rowInfo.ChangePercent.DoubleValue;

                                    if (changePercentage > 0.0)
                                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                                    else if (changePercentage < 0.0)
                                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                                    break;
                                case "colopengap":
                                    // An open gap whose direction is `NotSet` keeps the default
                                    // font colour.
                                    if (rowInfo.IsOpenValueUp == Common.AppUtils.ThreeStateBoolean.NotSet)
                                        break;

                                    e.ForeColor = (rowInfo.IsOpenValueUp == Common.AppUtils.ThreeStateBoolean.True) ? ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor : ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                                    break;
                                case "colprofitchange"://Alet in columns ratio, it doesnt change its style by up and down
                                case "collasttrade":
                                case "colvalue":
                                    // A null value counts as "0", which sets no colour; a value
                                    // that converts to 2.5 gives `PriceUpColor`.
                                    String str = object.Equals(cell.Value, null) ? "0" : ConversionUtils.ToString(cell.Value);
                                    double valueDouble = ConversionUtils.ToDouble_WithHandlingSpecificValues(str);

                                    if (valueDouble > 0.0)
                                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                                    else if (valueDouble < 0.0)
                                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                                    break;
                                default:
                                    e.ForeColor = foreColor;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // Rows with no `GridRowInfo` can still get index colours when
                        // `MarketsInfoService` marks the key as an index; they then return before
                        // any conditional formatting.
                        if (MarketsInfoService.Instance.IsIndex(cell.RowKey) && _screen.MarketWatchProperties.UseIndexesDifferentColors && !_screen.MarketWatch_Watchlist.IsWatchlistContainsSections)
                        {
                            e.BackColor = _screen.MarketWatchProperties.Index_BackColor;
                            e.ForeColor = _screen.MarketWatchProperties.Index_ForeColor;
                        }

                        return;
                    }

                    // Technical strategy cells of delayed or quotes-only companies return here, so
                    // conditional formatting never recolours the arrow image they show instead.
                    if (TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(cell.ColKey))
                    {
                        CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(cell.RowKey);
                        if (company == null)
                            return;

                        bool isQuotesOnly = MarketsInfoService.Instance.IsCompanySupportQuotesOnly(company.Symbol);
                        bool isRealTime = company.Market.HasRealTimeData;

                        if (isQuotesOnly || !isRealTime)
                            return;
                    }

                    // Conditional formatting runs last; `Text` or `Both` formats set the fore
                    // colour, and set the back colour only when it differs by ARGB from the
                    // theme's default picker colour.
                    String conditionalFormatID = _screen.ColumnsConditionalFormat.GetColumnConditionalFormattingID(cell.ColKey);
                    if (conditionalFormatID != null)
                    {
                        FormatInfo format = ConditionalFormattingService.Instance.ProcessingCondition(conditionalFormatID, cell.ColKey, ConversionUtils.ToString(cell.Value));
                        if (format != null)
                        {
                            if (format.ApplyWay == FormattingTypeEnum.Both || format.ApplyWay == FormattingTypeEnum.Text)
                            {
                                if (format.BackColorValue.ToArgb() != ObtaRia.Main.CurrentTheme.ColorPicker_default_BackColor.ToArgb())
                                    e.BackColor = format.BackColorValue;

                                e.ForeColor = format.ForeColorValue;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        private void IGrid1_RowHeightChanging(object sender, iGRowHeightEventArgs e)
        {
            try
            {
                // Heights under 10 are not stored or spread; any accepted height becomes the saved
                // row height and is applied to the default row and to every existing row.
                if (e.Height >= 10)
                {
                    _screen.MarketWatchProperties.RowHeight = e.Height;
                    _screen.CustomIGrid1.DefaultRow.Height = _screen.MarketWatchProperties.RowHeight;
                    foreach (iGRow row in _screen.CustomIGrid1.Rows)
                        row.Height = _screen.MarketWatchProperties.RowHeight;
                }
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        private void IGrid1_SelectionStartChange(object sender, iGSelectionStartEndChangeEventArgs e)
        {
            try
            {
                // Whenever a selection starts, any existing cell or row selection is cleared
                // first.
                if (_screen.CustomIGrid1.SelectedCells.Count > 0)
                    _screen.CustomIGrid1.PerformAction(iGActions.ClearCellSelection);

                if (_screen.CustomIGrid1.SelectedRows.Count > 0)
                    _screen.CustomIGrid1.PerformAction(iGActions.ClearRowSelection);
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        private void IGrid1_RowDividerDoubleClick(object sender, iGRowDividerDoubleClickEventArgs e)
        {
            try
            {
                // Marks the double-click as a resize so the double-click handler skips it, then
                // resets every row to a fixed height of 21 and saves it.
                _isResizeStart = true;
                _screen.MarketWatchProperties.RowHeight = 21;
                _screen.CustomIGrid1.DefaultRow.Height = _screen.MarketWatchProperties.RowHeight;
                foreach (iGRow row in _screen.CustomIGrid1.Rows)
                    row.Height = _screen.MarketWatchProperties.RowHeight;
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        private void IGrid1_ColHdrClick(object sender, iGColHdrClickEventArgs e)
        {
            try
            {
                // `SortObject[0]` is the primary sort; the flag is set only when the clicked
                // column already holds it in descending order. The clicks go ascending,
                // descending, then back to watchlist order.
                if (_screen.CustomIGrid1.SortObject.Count > 0 && _screen.CustomIGrid1.SortObject[0].ColIndex == e.ColIndex)
                {
                    if (_screen.CustomIGrid1.SortObject[0].SortOrder == iGSortOrder.Descending)
                        _firstSortAfterSectionSortingFinished = true;
                }
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        private void IGrid1_BeforeContentsSorted(object sender, EventArgs e)
        {
            try
            {
                // Runs when the flag was set by the header click: the flag is cleared, all sort
                // criteria are removed and rows are moved back into watchlist sector order by
                // `ResetSorting`.
                if (_firstSortAfterSectionSortingFinished)
                {
                    _firstSortAfterSectionSortingFinished = false;
                    _screen.CustomIGrid1.SortObject.Clear();

                    ResetSorting();
                }
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        private void IGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            // Up and Down arrow keys change the current row, so auto-linking follows keyboard
            // navigation.
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                ChangedRow();
        }

        private void IGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click prepares the context menu before any hit test, so it is prepared even
            // when the click is outside every cell.
            if (e.Button == MouseButtons.Right)
                _screen.MarketWatch_CM_Symbol_Column.InitContextMenu();

            iGCell cell = _screen.CustomIGrid1.Cells.FromPoint(e.X, e.Y);
            if (cell == null)
                return;

            // Only left clicks on company rows re-link; group rows and clicks outside cells are
            // ignored.
            if (cell.Row.Type != iGRowType.ManualGroupRow && e.Button == MouseButtons.Left)
            {
                ChangedRow();
            }
        }

        private void IGrid1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                #region If grid resize start return
                // The first double-click after a row-divider reset is consumed here, and the flag
                // is cleared.
                if (_isResizeStart)
                {
                    _isResizeStart = false;
                    return;
                }

                // Double-clicks on the header do nothing.
                if (_screen.CustomIGrid1.Header.Rows.FromY(e.Y) != null)
                    return;
                #endregion

                iGCell cell = _screen.CustomIGrid1.Cells.FromPoint(e.X, e.Y);

                if (cell == null || cell.Row.Type == iGRowType.ManualGroupRow)
                    return;

                // The window to open comes from the user's per-column setting, or from the
                // column's default when none is set; a column unknown to `AvailableColumnsService`
                // ends the handler, fixed value columns included.
                ColumnDoubleClickWindow? dblClickWindow = _screen.MarketWatchProperties.ColumnsDblClickScreen.GetDblClickScreen(cell.ColKey);

                if (dblClickWindow == null)
                {
                    AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo(cell.ColKey, true);
                    if (columnInfo == null)
                        return;

                    //if user change to history from screen setting, then change the double click behaviour for bid and ask columns to open sale and purchase screen with history is connection
                    dblClickWindow = columnInfo.MarketWatchDoubleClickWindow;
                }

                // While a broker is connected and the company is tradable, best ask opens a sell
                // order and best bid opens a buy order, overriding any configured window.
                if (BrokersController.IsConnectedWithBroker() && !string.IsNullOrEmpty(cell.RowKey) && BrokersController.IsCompanyIsAllowedToTrade(cell.RowKey))
                {
                    if (cell.ColKey == "colbestask")
                        dblClickWindow = ColumnDoubleClickWindow.SendeOrderSell;

                    if (cell.ColKey == "colbestbid")
                        dblClickWindow = ColumnDoubleClickWindow.SendeOrderBuy;
                }

                String key = cell.RowKey;
                // Each matched window opens and returns. A null window, or a value with no case
                // below, falls through to the fixed value column handling.
                if (dblClickWindow.HasValue)
                {
                    switch (dblClickWindow.Value)
                    {
                        case ColumnDoubleClickWindow.OpenDetailedQuote:
                            DockableScreensService.Instance.OpenDockableWindow(new DetailedQuoteScreenParams(key));
                            return;
                        case ColumnDoubleClickWindow.OpenChartScreen:
                            // The floating chart receives the grid's current column key as its
                            // indicator column, with the grid's form as parent.
                            ChartScreenParamsWithIndicators chartParams = new ChartScreenParamsWithIndicators(key) { DockState = DockState.Float, Source = IndicatorsSource.SpecificColumn, Columns = new List<string> { this._MarketWatchGrid.Cols[this._MarketWatchGrid.CurColIndex].Key }, ParentForm = this._MarketWatchGrid.FindForm() };

                            DockableScreensService.Instance.OpenDockableWindow(chartParams);
                            return;
                        case ColumnDoubleClickWindow.OpenMarketDepthByPriceScreen:
                            MarketDepthByPriceScreenParams depthPriceParams = new MarketDepthByPriceScreenParams(key) { NeedToRecaculateScreenSize = true };

                            DockableScreensService.Instance.OpenDockableWindow(depthPriceParams);
                            return;
                        case ColumnDoubleClickWindow.OpenMarketDepthByOrderScreen:
                            MarketDepthByOrdersScreenParams depthOrderParams = new MarketDepthByOrdersScreenParams(key) { NeedToRecaculateScreenSize = true };

                            DockableScreensService.Instance.OpenDockableWindow(depthOrderParams);
                            return;
                        case ColumnDoubleClickWindow.OpenCompanyTradesScreen:
                            DockableScreensService.Instance.OpenDockableWindow(new CompanyTradesScreenParams(key));
                            return;
                        case ColumnDoubleClickWindow.OpenCompanyTradeSummary_Daily:
                            CompanyTradesSummaryScreenParams companyTradeSummaryDaily = new CompanyTradesSummaryScreenParams(key) { CompanyTradeSummaryType = CompanyTradeSummary_Type.Daily };

                            DockableScreensService.Instance.OpenDockableWindow(companyTradeSummaryDaily);
                            return;
                        case ColumnDoubleClickWindow.OpenCompanyTradeSummary_Monthly:
                            CompanyTradesSummaryScreenParams companyTradeSummaryMonthly = new CompanyTradesSummaryScreenParams(key) { CompanyTradeSummaryType = CompanyTradeSummary_Type.Monthly };

                            DockableScreensService.Instance.OpenDockableWindow(companyTradeSummaryMonthly);
                            return;
                        case ColumnDoubleClickWindow.OpenCompanyTradeSummary_Yearly:
                            CompanyTradesSummaryScreenParams companyTradeSummaryYearly = new CompanyTradesSummaryScreenParams(key) { CompanyTradeSummaryType = CompanyTradeSummary_Type.Yearly };

                            DockableScreensService.Instance.OpenDockableWindow(companyTradeSummaryYearly);
                            return;
                        case ColumnDoubleClickWindow.InstantLiquidty_Instant:
                            InstantLiquidityScreenParams instantLiquidity_InstantParams = new InstantLiquidityScreenParams(key) { InstantLiquidityType = InstantLiquidity_Type.Instant };

                            DockableScreensService.Instance.OpenDockableWindow(instantLiquidity_InstantParams);
                            return;
                        case ColumnDoubleClickWindow.InstantLiquidty_Historical:
                            InstantLiquidityScreenParams instantLiquidity_HistoricalParams = new InstantLiquidityScreenParams(key)
                            {
                                CompanySymbol = key,
                                InstantLiquidityType = InstantLiquidity_Type.Historical
                            };

                            DockableScreensService.Instance.OpenDockableWindow(instantLiquidity_HistoricalParams);
                            return;
                        case ColumnDoubleClickWindow.HistoricalLiquidty:
                            DockableScreensService.Instance.OpenDockableWindow(new HistoricalLiquidityScreenParams(key));
                            return;
                        case ColumnDoubleClickWindow.OpenCompanyAnnouncements:
                            DockableScreensService.Instance.OpenDockableWindow(new CompanyAnnouncementsScreenParams(key));
                            return;
                        case ColumnDoubleClickWindow.OpenMyScreens:
                            DockableScreensService.Instance.OpenDockableWindow(new MyScreenParams(key));
                            return;
                        case ColumnDoubleClickWindow.SendeOrderBuy:
                            // Order screens need the orders management feature; when it is not
                            // authorized, the reason is shown and nothing opens.
                            UnAuthorizedFeatureReason buyReason = default(UnAuthorizedFeatureReason);
                            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.OrdersManagementModule, out buyReason))
                            {
                                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.OrdersManagementModule, _screen, buyReason);
                                return;
                            }

                            BrokersController.OpenBuyScreen(_screen, cell.RowKey, null);
                            return;
                        case ColumnDoubleClickWindow.SendeOrderSell:
                            UnAuthorizedFeatureReason sellReason = default(UnAuthorizedFeatureReason);
                            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.OrdersManagementModule, out sellReason))
                            {
                                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.OrdersManagementModule, _screen, sellReason);
                                return;
                            }

                            BrokersController.OpenSellScreen(_screen, cell.RowKey, null);
                            return;
                        case ColumnDoubleClickWindow.FinancialData:
                            DockableScreensService.Instance.OpenDockableWindow(new CompanyFinancialDataScreenParams(key));
                            return;
                    }
                }

                // Accumulated-loss column: needs the financial feature, and then opens financial
                // data only for companies in the loser flag dictionary.
                if (cell.ColKey == "colColumnsWithAccumulatedLossesValue")//financial statement
                {
                    UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
                    if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Financial, out reason))
                    {
                        FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Financial, _screen, reason);
                        return;
                    }

                    if (ApplicationStateService.Instance.ApplicationProperties.LoserCompaniesFlag.CompanyFlag.ContainsKey(cell.RowKey))
                        DockableScreensService.Instance.OpenDockableWindow(new CompanyFinancialDataScreenParams(cell.RowKey));
                }
                else if (cell.ColKey == "colNotesValue")//notes
                {
                    // Opens the modal note editor for the row centred on screen; its own try logs
                    // a failure without ending the handler.
                    ServerLogger.Instance.LogAction(ServerLogMessageType.OpenNotesDialog, "", "");
                    try
                    {
                        AddEditNoteDialog notesDlg = new AddEditNoteDialog(cell.RowKey);
                        notesDlg.StartPosition = FormStartPosition.CenterScreen;
                        notesDlg.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        ServerLogger.Instance.LogError(ex);
                    }
                }
                else if (cell.ColKey == "colAlertsValue")//alerts
                {
                    // Alert authorization is checked per market, using the abbreviation taken from
                    // the symbol.
                    String marketAbrv = StringSearchUtil.GetMarketAbrvFromSymbol(cell.RowKey);

                    UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
                    if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts, marketAbrv, out reason))
                    {
                        FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Alerts, _screen, reason, marketAbrv);
                        return;
                    }

                    // A symbol with pending alerts opens the alerts centre filtered to it;
                    // otherwise a new alert is added, which requires an internet connection.
                    if (AlertsService.Instance.Alerts.GetAllUnCompletedAlertsForSymbol(cell.RowKey).Count > 0)
                    {
                        ServerLogger.Instance.LogAction(ServerLogMessageType.OpenAlertsCenterFromMarketWatch, "", "");
                        AlertsCenterDialog dialog = AlertsCenterDialog.Instance;
                        dialog.Symbol = cell.RowKey;
                        dialog.ShowDialog();
                    }
                    else
                    {
                        ServerLogger.Instance.LogAction(ServerLogMessageType.OpenAddAlertFromMarketWatch, "", "");
                        if (!ApplicationStateService.Instance.IsConnectedToInternet)
                        {
                            MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Alerts_Unable_to_define_alert_when_you_are_not_connected_to_the_Internet", 0), "", TcTextTranslation.ArabizingFormText("TickerChart_Notification", 130)), _screen, false);
                            return;
                        }

                        // The new alert is seeded with the snapshot's last trade price; a missing
                        // snapshot or field gives 0.
                        ConcurrentDictionary<String, FieldInfo> data = QuotesTopicService.Instance.GetCompanySnapshot(cell.RowKey);
                        double lastTrade = 0.0d;
                        if (data != null && data.ContainsKey(QuoteMessage.LAST_TRADE_PRICE_FIELD))
                        {
                            lastTrade = data[QuoteMessage.LAST_TRADE_PRICE_FIELD].DoubleValue;
                        }

                        AlertsService.Instance.AddNormalAlert(_screen, cell.RowKey, lastTrade);
                    }
                }
                else if (cell.ColKey == "colNewsValue")//news & analysis
                {
                    // News column: needs the announcements feature and a non-blank row key; the
                    // item the cell shows decides between announcements and analysis.
                    try
                    {
                        UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);
                        if (!AuthorizationService.Instance.IsAuthorized(FeatureType.Announcements, out reason))
                        {
                            FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.Announcements, _screen, reason);
                            return;
                        }

                        if (cell.RowKey == null || cell.RowKey.Trim() == "")
                            return;

                        MarketWatchNewsColumn colItem = (MarketWatchNewsColumn)cell.Value;

                        if (colItem.GetNeedToBeVisibleItem() is News)
                        {
                            // Keys ending in "|A" never open announcements.
                            if (cell.RowKey.EndsWith("|A"))//index
                                return;

                            DockableScreensService.Instance.OpenDockableWindow(new CompanyAnnouncementsScreenParams(cell.RowKey));
                        }
                        else if (colItem.GetNeedToBeVisibleItem() is Analysis)
                        {
                            // Analysis opens only when the setting to show analysis on the market
                            // watch is on.
                            if (!ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.ShowAnalysisOnMarketWatch)
                                return;

                            DockableScreensService.Instance.OpenDockableWindow(new CompanyAnalysisScreenParams(cell.RowKey));
                        }
                    }
                    catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
                }
                else if (cell.ColKey == "collastsinglesignalname")
                {
                    // Signal name cells open a floating daily ("Day1") chart that shows the
                    // signal's key as its indicator column; an empty aux value or symbol does
                    // nothing.
                    if (cell.AuxValue == null)
                        return;

                    String signalKey = ((SignalScopeRecordInfo)cell.AuxValue).SignalKey;
                    String interval = "Day1";
                    String companySymbol = cell.RowKey;

                    if (String.IsNullOrEmpty(companySymbol))
                        return;

                    ChartScreenParamsWithIndicators chartParams = new ChartScreenParamsWithIndicators(companySymbol) { DockState = DockState.Float, Source = IndicatorsSource.SpecificColumn, Columns = new List<String>() { signalKey }, Interval = interval, ParentForm = _screen };

                    DockableScreensService.Instance.OpenDockableWindow(chartParams);
                }
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }
        #endregion

        #region Custom Images Start

        private void IGrid_CellDynamicContents(object sender, iGCellDynamicContentsEventArgs e)
        {
            try
            {
                iGCell cell = _screen.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
                // Group rows keep their contents as they are.
                if (cell.Row.Type == iGRowType.ManualGroupRow)
                    return;

                // Technical strategy cells of quotes-only or delayed companies show an arrow image
                // instead of a value: the green arrow (Count-1) on the hovered cell and the red
                // arrow (Count-2) elsewhere. With 3 arrows, 10 icons and 2 extras, Count is 15,
                // giving 14 or 13.
                if (TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(cell.ColKey))
                {
                    CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(cell.RowKey);
                    if (company == null)
                        return;

                    bool isQuotesOnly = MarketsInfoService.Instance.IsCompanySupportQuotesOnly(cell.RowKey);
                    bool isRealTime = company.Market.HasRealTimeData;

                    if (isQuotesOnly || (!isQuotesOnly && !isRealTime))
                    {
                        // Comparing row and column indexes with `_CM_CurrentCell` finds the
                        // hovered cell; mouse-move and mouse-leave repaint it so the image
                        // switches.
                        if (_CM_CurrentCell != null && _CM_CurrentCell.RowIndex == cell.RowIndex && _CM_CurrentCell.ColIndex == cell.ColIndex)
                            e.ImageIndex = this._currenttemImages.Count - 1;
                        else
                            e.ImageIndex = this._currenttemImages.Count - 2;

                        return;
                    }
                }

                // Set Conditional Format
                String conditionalFormatStyleID = _screen.ColumnsConditionalFormat.GetColumnConditionalFormattingID(cell.ColKey);
                // Columns without a conditional format keep their own contents.
                if (conditionalFormatStyleID == null)
                    return;

                FormatInfo format = ConditionalFormattingService.Instance.ProcessingCondition(conditionalFormatStyleID, cell.ColKey, ConversionUtils.ToString(cell.Value));
                if (format == null)
                    return;

                // A `Text` format replaces the displayed text, and an `Image` format blanks the
                // text and shows its icon. `Both` changes only colours, in the formatting handler.
                switch (format.ApplyWay)
                {
                    case FormattingTypeEnum.Text:
                        e.Text = format.TextValue;
                        break;
                    case FormattingTypeEnum.Image:
                        e.Text = "";
                        // The +3 skips the three direction arrows at the front of the image list,
                        // so format image 0 maps to the first `GridIconsManager` icon.
                        e.ImageIndex = format.ImageIndex + 3;
                        break;

                }
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        private void IGrid1_CellDrawnImage(object sender, iGCellDrawnImageEventArgs e)
        {
            // Supplies the full-size image from the parallel list at the same index the grid's own
            // 12×12 `ImageList` uses.
            e.DrawnImage = this._currenttemImages[e.ImageIndex];
        }



        void IGrid1_CustomDrawCellForeground(object snder, iGCustomDrawCellEventArgs e)
        {
            try
            {
                // The graphics smoothing mode is saved because the signal branches switch to
                // anti-aliasing; it is restored at the end.
                SmoothingMode oldSmoothingMode = e.Graphics.SmoothingMode;

                iGCell cell = _MarketWatchGrid.Cells[e.RowIndex, e.ColIndex];

                string key = cell.RowKey;

                StringAlignment alignH = StringAlignment.Near;
                StringAlignment alignV = StringAlignment.Center;
                // Arabic layouts draw text right to left; wrapping is always off.
                StringFormatFlags flags = GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap;

                StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, alignH, alignV, flags);

                // Signal text starts 25 px into the cell, after a colour circle 15 px across.
                int imgSize = 25;
                int circleSize = 15;

                // if type = 2 ; then draw the Section Name
                if (cell.Row.Type == iGRowType.ManualGroupRow)
                {
                    // Section rows: the arrow sits 5 px in and is centred vertically plus 1 px.
                    // For height 21 and arrow height 9: 21/2 - 9/2 + 1 = 7. The name starts 5 px
                    // after the arrow, and both are mirrored inside the cell for Arabic.
                    String sectionName = ConversionUtils.ToString(cell.Row.RowTextCell.Value);

                    Rectangle bkRect1 = new Rectangle(e.Bounds.X + 5, e.Bounds.Y + (e.Bounds.Height / 2 - this._sectionArrowImage.Height / 2) + 1, this._sectionArrowImage.Width, this._sectionArrowImage.Height);

                    Size sectionNameTextSize = Size.Ceiling(e.Graphics.MeasureString(sectionName, this._fontMapper.Font, e.Bounds.Width - bkRect1.Width - 10, stringFormat));
                    Rectangle textBounds = new Rectangle(bkRect1.Right + 5, e.Bounds.Y + (e.Bounds.Height / 2 - sectionNameTextSize.Height / 2) + 1, e.Bounds.Width - bkRect1.Width - 10, sectionNameTextSize.Height);
                    bkRect1 = DrawingUtils.rtl(GlobalFlags.IsArabic, bkRect1, e.Bounds);
                    e.Graphics.DrawImageUnscaledAndClipped(this._sectionArrowImage, bkRect1);

                    textBounds = DrawingUtils.rtl(GlobalFlags.IsArabic, textBounds, e.Bounds);

                    using (SolidBrush brush = new SolidBrush(e.ForeColor))
                        TextUtils.DrawString(e.Graphics, sectionName, this._fontMapper.Font, brush, textBounds, stringFormat);
                }
                else
                {
                    if (String.IsNullOrEmpty(key))
                        return;

                    // A note marker is drawn only when the notes cell value is non-empty and a
                    // note exists. Its 16×16 square is centred horizontally, with its top 1 px
                    // above the cell's middle; for bounds (0, 0, 40, 21) it sits at (12, 9).
                    if (cell.ColKey == "colNotesValue")
                    {
                        if (ConversionUtils.ToString(this._screen.CustomIGrid1.Rows[key].Cells["colNotesValue"].Value) != "")
                        {
                            cls_NoteInfo note = NotesService.Manager.GetNote(cell.RowKey);
                            if (note == null)
                                return;

                            Rectangle noteRect = new Rectangle(e.Bounds.X + e.Bounds.Width / 2 - 8, e.Bounds.Y + e.Bounds.Height / 2 - 1, 16, 16);

                            NotesService.Manager.DrawNote(e.Graphics, _screen.RightToLeft == RightToLeft.Yes, note.ForeColor, note.BackColor, noteRect, e.Bounds);
                        }
                    }
                    else if (cell.ColKey == "colColumnsWithAccumulatedLossesValue")
                    {
                        // The loser-company flag icon is centred in the cell; no icon means
                        // nothing is drawn.
                        Image img = ApplicationStateService.Instance.GetLoserCompanyFlagIcon(cell.RowKey);
                        if (img == null)
                            return;

                        e.Graphics.DrawImage(img, e.Bounds.X + e.Bounds.Width / 2 - img.Width / 2, e.Bounds.Y + e.Bounds.Height / 2 - img.Height / 2, img.Width, img.Height);
                    }
                    else if (cell.ColKey == "colAlertsValue") //alerts
                    {
                        // Only the strings "alert_active" (up image) and "alert_deactive" (down
                        // image) draw anything; other values leave the cell empty.
                        String value = ConversionUtils.ToString(this._screen.CustomIGrid1.Rows[key].Cells["colAlertsValue"].Value);
                        #region alerts column
                        if (value == "alert_deactive")
                        {
                            e.Graphics.DrawImage(_cellDownBitmap, e.Bounds.X + e.Bounds.Width / 2 - _cellDownBitmap.Width / 2, e.Bounds.Y + e.Bounds.Height / 2 - _cellDownBitmap.Height / 2, _cellDownBitmap.Width, _cellDownBitmap.Height);
                        }
                        else if (value == "alert_active")
                        {
                            e.Graphics.DrawImage(_cellUpBitmap, e.Bounds.X + e.Bounds.Width / 2 - _cellUpBitmap.Width / 2, e.Bounds.Y + e.Bounds.Height / 2 - _cellUpBitmap.Height / 2, _cellUpBitmap.Width, _cellUpBitmap.Height);
                        }
                        #endregion
                    }
                    else if (cell.ColKey == "colNewsValue") //news and analysis
                    {
                        // News and analysis cells draw the column value's own image, centred; a
                        // null value or image draws nothing.
                        MarketWatchNewsColumn val = (MarketWatchNewsColumn)this._screen.CustomIGrid1.Rows[key].Cells["colNewsValue"].Value;
                        if (val == null)
                            return;

                        Bitmap img = val.GetImage();
                        if (img == null)
                            return;

                        e.Graphics.DrawImage(img, e.Bounds.X + e.Bounds.Width / 2 - img.Width / 2, e.Bounds.Y + e.Bounds.Height / 2 - img.Height / 2, img.Width, img.Height);
                    }
                    else if (cell.ColKey == "colDirection")
                    {
                        // Direction cells draw one 9 px bar per stored direction from the last
                        // entry backwards, left to right, starting 2 px in with 10 px between
                        // starts. At width 40, bars start at 2, 12 and 22; the next, at 32, would
                        // need 41 px, so drawing stops.
                        if (_screen.GridRowsInfo == null || _screen.GridRowsInfo.Count < 1)
                            return;

                        if (!_screen.GridRowsInfo.ContainsKey(cell.RowKey))
                            return;

                        GridRowInfo row = _screen.GridRowsInfo[cell.RowKey];

                        RectangleF imageBounds = new RectangleF(0, 2, 9, e.Bounds.Height - 4);

                        int separator = 2;
                        for (int i = row.Directions.Length - 1; i > -1; i--)
                        {
                            if (e.Bounds.Width <= separator + imageBounds.Width)
                                break;

                            int sectionIndex = VisibleRowIndexByRowYLocation(e.Bounds.Top);
                            RectangleF imageRect = new RectangleF(imageBounds.X + separator + e.Bounds.X, imageBounds.Y + e.Bounds.Y, imageBounds.Width, imageBounds.Height);

                            // Empty direction slots are filled with one of two not-set brushes
                            // chosen by the row's parity, so they blend with the alternating row
                            // colours.
                            e.Graphics.FillRectangle((row.Directions[i] == null) ? ((sectionIndex % 2 != 0) ? DirectionInfo.NotSet2 : DirectionInfo.NotSet1) : row.Directions[i].Brush, imageRect);

                            separator = separator + (1 + (int)imageBounds.Width);
                        }
                    }
                    else if (cell.ColKey == "collastsinglesignalname")
                    {
                        // Signal cells draw a circle in the signal colour, 5 px in and centred
                        // vertically, then the signal text from 25 px. Both parts are mirrored
                        // when the screen is right to left; the date column draws the same
                        // `SignalText`.
                        if (cell.AuxValue == null)
                            return;

                        SignalScopeRecordInfo signal = (SignalScopeRecordInfo)cell.AuxValue;

                        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                        Color color = signal.SignalColor;

                        Rectangle ellipseRect = new Rectangle(e.Bounds.X + 5, (int)(e.Bounds.Y + (e.Bounds.Height - circleSize) / 2.0), circleSize, circleSize);
                        ellipseRect = DrawingUtils.rtl(this._screen.RightToLeft == RightToLeft.Yes, ellipseRect, e.Bounds);

                        using (SolidBrush brush = new SolidBrush(color))
                            e.Graphics.FillEllipse(brush, ellipseRect);

                        Rectangle textBounds = new Rectangle(e.Bounds.X + imgSize, e.Bounds.Y, e.Bounds.Width - imgSize, e.Bounds.Height);
                        textBounds = DrawingUtils.rtl(this._screen.RightToLeft == RightToLeft.Yes, textBounds, e.Bounds);

                        using (SolidBrush brush = new SolidBrush(ObtaRia.Main.CurrentTheme.Grid_ForeColor))
                            TextUtils.DrawString(e.Graphics, signal.SignalText, ObtaRia.Main.CurrentTheme.NormalFont.Font, brush, textBounds, stringFormat);
                    }
                    else if (cell.ColKey == "collastsinglesignaldate")
                    {

                        if (cell.AuxValue == null)
                            return;

                        SignalScopeRecordInfo signal = (SignalScopeRecordInfo)cell.AuxValue;

                        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                        Color color = signal.SignalColor;

                        Rectangle ellipseRect = new Rectangle(e.Bounds.X + 5, (int)(e.Bounds.Y + (e.Bounds.Height - circleSize) / 2.0), circleSize, circleSize);
                        ellipseRect = DrawingUtils.rtl(this._screen.RightToLeft == RightToLeft.Yes, ellipseRect, e.Bounds);

                        using (SolidBrush brush = new SolidBrush(color))
                            e.Graphics.FillEllipse(brush, ellipseRect);

                        Rectangle textBounds = new Rectangle(e.Bounds.X + imgSize, e.Bounds.Y, e.Bounds.Width - imgSize, e.Bounds.Height);
                        textBounds = DrawingUtils.rtl(this._screen.RightToLeft == RightToLeft.Yes, textBounds, e.Bounds);

                        using (SolidBrush brush = new SolidBrush(ObtaRia.Main.CurrentTheme.Grid_ForeColor))
                            TextUtils.DrawString(e.Graphics, signal.SignalText, ObtaRia.Main.CurrentTheme.NormalFont.Font, brush, textBounds, stringFormat);
                    }
                }

                e.Graphics.SmoothingMode = oldSmoothingMode;
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        /// <summary>
        /// Draw the header background of the fixed value columns
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void IGrid1_CustomDrawColHdrBackground(object sender, iGCustomDrawColHdrEventArgs e)
        {
            try
            {
                // Only the four fixed value columns get this vertical gradient header background.
                iGCol col = _MarketWatchGrid.Cols[e.ColIndex];
                if (col.Key != "colColumnsWithAccumulatedLossesValue" && col.Key != "colNotesValue" && col.Key != "colAlertsValue" && col.Key != "colNewsValue")
                    return;

                using (LinearGradientBrush br = new LinearGradientBrush(e.Bounds, _MarketWatchGrid.Header_BackColor1, _MarketWatchGrid.Header_BackColor2, LinearGradientMode.Vertical))
                    e.Graphics.FillRectangle(br, e.Bounds);
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        void IGrid1_CustomDrawColHdrForeground(object sender, iGCustomDrawColHdrEventArgs e)
        {
            try
            {
                iGCol col = _MarketWatchGrid.Cols[e.ColIndex];

                #region if column is sorted , return
                // A column that is part of the sort (`SortIndex` not -1) gets no icon.
                if (col.SortIndex != -1)
                    return;
                #endregion

                // Each fixed column's icon is drawn at its own size, centred in the header bounds.
                if (col.Key == "colColumnsWithAccumulatedLossesValue")
                    e.Graphics.DrawImage(AccumulatedLossesHeaderImage, e.Bounds.X + e.Bounds.Width / 2 - AccumulatedLossesHeaderImage.Width / 2, e.Bounds.Y + e.Bounds.Height / 2 - AccumulatedLossesHeaderImage.Height / 2, AccumulatedLossesHeaderImage.Width, AccumulatedLossesHeaderImage.Height);

                if (col.Key == "colNotesValue")
                    e.Graphics.DrawImage(NotesHeaderImage, e.Bounds.X + e.Bounds.Width / 2 - NotesHeaderImage.Width / 2, e.Bounds.Y + e.Bounds.Height / 2 - NotesHeaderImage.Height / 2, NotesHeaderImage.Width, NotesHeaderImage.Height);

                if (col.Key == "colAlertsValue")
                    e.Graphics.DrawImage(AlertsHeaderImage, e.Bounds.X + e.Bounds.Width / 2 - AlertsHeaderImage.Width / 2, e.Bounds.Y + e.Bounds.Height / 2 - AlertsHeaderImage.Height / 2, AlertsHeaderImage.Width, AlertsHeaderImage.Height);

                if (col.Key == "colNewsValue")
                    e.Graphics.DrawImage(NewsHeaderImage, e.Bounds.X + e.Bounds.Width / 2 - NewsHeaderImage.Width / 2, e.Bounds.Y + e.Bounds.Height / 2 - NewsHeaderImage.Height / 2, NewsHeaderImage.Width, NewsHeaderImage.Height);
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }
        #endregion

		#endregion

		#region Methods
        public void FillIGridImageList()
        {
            try
            {
                // A new `ImageList` replaces the old one each call, with every image set to 12×12.
                _screen.CustomIGrid1.ImageList = new ImageList();

                _screen.CustomIGrid1.ImageList.Images.Clear();
                _screen.CustomIGrid1.ImageList.ImageSize = new Size(12, 12);

                // Fixed layout shared by both lists: 0 down, 1 equal, 2 up, then each
                // `GridIconsManager` icon, then red and green. `IGrid_CellDynamicContents` depends
                // on these positions for its +3, Count-2 and Count-1 indexes.
                _screen.CustomIGrid1.ImageList.Images.Add(ObtaRia.Main.CurrentTheme.Grid_DirectionArrowImage_Down);
                _screen.CustomIGrid1.ImageList.Images.Add(ObtaRia.Main.CurrentTheme.Grid_DirectionArrowImage_Equal);
                _screen.CustomIGrid1.ImageList.Images.Add(ObtaRia.Main.CurrentTheme.Grid_DirectionArrowImage_Up);

                this._currenttemImages = new List<Image>();
                _currenttemImages.Clear();
                _currenttemImages.Add(ObtaRia.Main.CurrentTheme.Grid_DirectionArrowImage_Down);
                _currenttemImages.Add(ObtaRia.Main.CurrentTheme.Grid_DirectionArrowImage_Equal);
                _currenttemImages.Add(ObtaRia.Main.CurrentTheme.Grid_DirectionArrowImage_Up);

                DictionaryEntry[] images = GridIconsManager.LoadAllNames();

                // Each icon goes into both lists in the same order, so one index always points to
                // the same picture in both.
                for (int i = 0; i < images.Length; i++)
                {
                    DictionaryEntry image = images[i];

                    _screen.CustomIGrid1.ImageList.Images.Add((Image)image.Value);
                    this._currenttemImages.Add((Image)image.Value);
                }

                // Red and green are added to both lists after the icons, so they stay the last two
                // entries however many icons load.
                this._currenttemImages.Add(this._redArrowImage);
                this._currenttemImages.Add(this._greenArrowImage);

                _screen.CustomIGrid1.ImageList.Images.Add(this._redArrowImage);
                _screen.CustomIGrid1.ImageList.Images.Add(this._greenArrowImage);
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        private int VisibleRowIndexByRowIndex(int rowIndex)
        {
            // Adds the scroll offset to the row's Y and divides by the default row height, minus
            // 1. With scroll 0, Y 63 and height 21: 63/21 - 1 = 2. The caller uses only its parity
            // for striping.
            return ((_screen.CustomIGrid1.VScrollBar.Value + _screen.CustomIGrid1.Rows[rowIndex].Y) / _screen.CustomIGrid1.DefaultRow.Height) - 1;
        }

        private int VisibleRowIndexByRowYLocation(int rowYLocation)
        {
            // Same arithmetic for a pixel location; the direction bars use it with the cell's top
            // edge to pick the not-set brush parity.
            return ((_screen.CustomIGrid1.VScrollBar.Value + rowYLocation) / _screen.CustomIGrid1.DefaultRow.Height) - 1;
        }

        public void UpdateVisibleColumns()
        {
            try
            {
                // Unknown ordinary columns collect here and are removed from the saved visible
                // list after the grid is updated.
                List<string> removedColumns = new List<string>();

                for (int colIndex = 0; colIndex < _screen.MarketWatchProperties.VisibleColumns.Length; colIndex++)
                {
                    string key = _screen.MarketWatchProperties.VisibleColumns[colIndex];
                    AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo(key, true);
                    // Width comes from the column's default scaled by font size; an unknown key
                    // gives 0.
                    int colWidth = GetColWidth(key);

                    iGCol addedCol = null;

                    // Only missing columns are created; the column kind chooses the creation path
                    // and registers its conditional format when one is set.
                    if (!_screen.CustomIGrid1.Cols.KeyExists(key))
                    {
                        // For TechnicalStrategy Columns
                        if (TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(key))
                        {
                            TechnicalStrategyInfo technicalStrategyInfo = TechnicalStrategyService.Instance.GetTechnicalStrategy(key);
                            addedCol = _screen.CustomIGrid1.AddDefaultColumn(key, columnInfo.Caption, colWidth, columnInfo.NeedNumbersFont, true);

                            if (!String.IsNullOrEmpty(technicalStrategyInfo.ConditionalFormatId))
                                _screen.ColumnsConditionalFormat.AddConditionalFormatting(key, technicalStrategyInfo.ConditionalFormatId);
                        }

                        // for Financial column
                        else if (FinancialColumnService.Instance.IsFinancialColumn(key))
                        {
                            FinancialColumnInfo financialColumnInfo = FinancialColumnService.Instance.GetFinancialColumn(key);
                            addedCol = _screen.CustomIGrid1.AddDefaultColumn(key, columnInfo.Caption, colWidth, columnInfo.NeedNumbersFont, true);

                            if (!String.IsNullOrEmpty(financialColumnInfo.ConditionalFormatId))
                                _screen.ColumnsConditionalFormat.AddConditionalFormatting(key, financialColumnInfo.ConditionalFormatId);
                        }
                        // For Custom Column
                        else if (CustomColumnService.Instance.IsCustomColumn(key))
                        {
                            CustomColumnInfo technicalStrategyInfo = CustomColumnService.Instance.GetCustomColumnInfo(key);
                            addedCol = _screen.CustomIGrid1.AddDefaultColumn(key, columnInfo.Caption, colWidth, columnInfo.NeedNumbersFont, true);

                            if (!String.IsNullOrEmpty(technicalStrategyInfo.ConditionalFormatId))
                                _screen.ColumnsConditionalFormat.AddConditionalFormatting(key, technicalStrategyInfo.ConditionalFormatId);
                        }
                        else if (FreeColumnsService.Instance.IsFreeColumn(key))
                        {
                            FreeColumnInfo freeColumnInfo = FreeColumnsService.Instance.GetFreeColumnInfo(key);
                            addedCol = _screen.CustomIGrid1.AddDefaultColumn(key, columnInfo.Caption, colWidth, columnInfo.NeedNumbersFont, true);

                            if (!String.IsNullOrEmpty(freeColumnInfo.ConditionalFormatId))
                                _screen.ColumnsConditionalFormat.AddConditionalFormatting(key, freeColumnInfo.ConditionalFormatId);
                        }
                        else
                        {
                            // An ordinary column unknown to `AvailableColumnsService` is logged,
                            // queued for removal from the saved list, and skipped for the rest of
                            // this pass.
                            if (columnInfo == null)
                            {
                                removedColumns.Add(key);
                                ServerLogger.Instance.LogErrorMessage(string.Format("MarketWatch_Err_CannotLoadColumn", key));
                                continue;
                            }

                            if (key.Equals("colNotes"))
                            {
                                // Some columns carry header icons: notes gets one empty-column
                                // icon, `colcolLogerCompanies` gets stacked text plus an empty
                                // column, and company name gets annotation and advanced-quote
                                // icons.
                                iGCol noteCol = _screen.CustomIGrid1.AddColumnWithIcons(key, columnInfo.Caption, colWidth, columnInfo.NeedNumbersFont, new List<ColumIconDetails>()
                                {
                                    new ColumIconDetails(GridIconType.EmptyColumn, 1)
                                }, true);

                                addedCol = noteCol;
                            }
                            else if (key.Equals("colcolLogerCompanies"))
                            {
                                iGCol noteCol = _screen.CustomIGrid1.AddColumnWithIcons(key, columnInfo.Caption, colWidth, columnInfo.NeedNumbersFont, new List<ColumIconDetails>()
                                {
                                    new ColumIconDetails(GridIconType.StackedColumnText, 1),
                                    new ColumIconDetails(GridIconType.EmptyColumn, 2)
                                }, true);

                                addedCol = noteCol;
                            }
                            else if (key.Equals(CompanyStaticValuesColumnID.COMPANY_NAME))
                            {
                                addedCol = _screen.CustomIGrid1.AddColumnWithIcons(key, columnInfo.Caption, colWidth, columnInfo.NeedNumbersFont, new List<ColumIconDetails>() { new ColumIconDetails(GridIconType.Annotation, 1), new ColumIconDetails(GridIconType.AdvancedQuote, 1) }, true);
                            }
                            else
                            {
                                addedCol = _screen.CustomIGrid1.AddDefaultColumn(key, columnInfo.Caption, colWidth, columnInfo.NeedNumbersFont, true);
                            }
                        }
                    }

                    // Draw flags and centring are reapplied on every call, whether or not the
                    // column was just created.
                    if (key.Equals("colDirection") || key.Equals("collastsinglesignaldate") || key.Equals("collastsinglesignalname"))
                        _screen.CustomIGrid1.Cols[key].CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;

                    if (key.Equals("colNews") || key.Equals("colInfo") || key.Equals("collastsinglesignaldate") || key.Equals("collastsinglesignalname"))
                    {
                        _screen.CustomIGrid1.Cols[key].ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                        _screen.CustomIGrid1.Cols[key].CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                    }

                    if (key.Equals("colNotes"))
                    {
                        _screen.CustomIGrid1.Cols[key].CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
                    }

                    // Only columns created in this call with a sort type set are added to sort
                    // tracking.
                    if (addedCol != null && addedCol.SortType != iGSortType.NotSet && !this._columnsAddedAfterUpdateSortingState.Contains(addedCol.Key))
                        this._columnsAddedAfterUpdateSortingState.Add(addedCol.Key);
                }

                // Each enabled fixed value column is created if missing, with custom-drawn cells
                // and a custom-drawn header background and foreground, and is added to sort
                // tracking under its column info's `Name`.
                if (_screen.MarketWatchProperties.ShowCompaniesWithAccumulatedLossesColumn)
                {
                    AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo("colColumnsWithAccumulatedLossesValue", true);
                    int columnWidth = GetColWidth("colColumnsWithAccumulatedLossesValue");

                    if (!_screen.CustomIGrid1.Cols.KeyExists("colColumnsWithAccumulatedLossesValue"))
                    {
                        _screen.CustomIGrid1.AddDefaultColumn("colColumnsWithAccumulatedLossesValue", columnInfo.Caption, columnWidth, columnInfo.NeedNumbersFont, true);
                        _screen.CustomIGrid1.Cols["colColumnsWithAccumulatedLossesValue"].CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
                        _screen.CustomIGrid1.Cols["colColumnsWithAccumulatedLossesValue"].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Background | iGCustomDrawFlags.Foreground;

                        if (!this._columnsAddedAfterUpdateSortingState.Contains(columnInfo.Name))
                            this._columnsAddedAfterUpdateSortingState.Add(columnInfo.Name);
                    }
                }

                if (_screen.MarketWatchProperties.ShowNotesColumn)
                {
                    AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo("colNotesValue", true);
                    int columnWidth = GetColWidth("colNotesValue");

                    if (!_screen.CustomIGrid1.Cols.KeyExists("colNotesValue"))
                    {
                        _screen.CustomIGrid1.AddDefaultColumn("colNotesValue", columnInfo.Caption, columnWidth, columnInfo.NeedNumbersFont, true);
                        _screen.CustomIGrid1.Cols["colNotesValue"].CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
                        _screen.CustomIGrid1.Cols["colNotesValue"].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Background | iGCustomDrawFlags.Foreground;

                        if (!this._columnsAddedAfterUpdateSortingState.Contains(columnInfo.Name))
                            this._columnsAddedAfterUpdateSortingState.Add(columnInfo.Name);
                    }
                }

                if (_screen.MarketWatchProperties.ShowAlertsColumn)
                {
                    AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo("colAlertsValue", true);
                    int columnWidth = GetColWidth("colAlertsValue");

                    if (!_screen.CustomIGrid1.Cols.KeyExists("colAlertsValue"))
                    {
                        _screen.CustomIGrid1.AddDefaultColumn("colAlertsValue", columnInfo.Caption, columnWidth, columnInfo.NeedNumbersFont, true);
                        _screen.CustomIGrid1.Cols["colAlertsValue"].CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
                        _screen.CustomIGrid1.Cols["colAlertsValue"].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Background | iGCustomDrawFlags.Foreground;

                        if (!this._columnsAddedAfterUpdateSortingState.Contains(columnInfo.Name))
                            this._columnsAddedAfterUpdateSortingState.Add(columnInfo.Name);
                    }
                }

                if (_screen.MarketWatchProperties.ShowNewsColumn)
                {
                    AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo("colNewsValue", true);
                    int columnWidth = GetColWidth("colNewsValue");

                    if (!_screen.CustomIGrid1.Cols.KeyExists("colNewsValue"))
                    {
                        // The news column is always created with the numbers font, unlike the
                        // other three fixed columns.
                        _screen.CustomIGrid1.AddDefaultColumn("colNewsValue", columnInfo.Caption, columnWidth, true, true);

                        _screen.CustomIGrid1.Cols["colNewsValue"].CellStyle.CustomDrawFlags = iGCustomDrawFlags.Background;
                        _screen.CustomIGrid1.Cols["colNewsValue"].ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.Background | iGCustomDrawFlags.Foreground;

                        if (!this._columnsAddedAfterUpdateSortingState.Contains(columnInfo.Name))
                            this._columnsAddedAfterUpdateSortingState.Add(columnInfo.Name);
                    }
                }

                // Keys to remove are gathered first and removed afterwards, so removal does not
                // shift the indexes the scan is walking.
                List<string> columnsToBeRemoved = new List<string>();
                for (int i = 0; i < _screen.CustomIGrid1.Cols.Count; i++)
                {
                    var colIndex = _screen.CustomIGrid1.Cols[i].Key;

                    // A grid column missing from the visible list stays only if it is a fixed
                    // value column whose option is on.
                    if (Array.IndexOf<String>(_screen.MarketWatchProperties.VisibleColumns, colIndex) == -1)
                    {
                        if (colIndex.Equals("colColumnsWithAccumulatedLossesValue"))
                        {
                            if (_screen.MarketWatchProperties.ShowCompaniesWithAccumulatedLossesColumn)
                                continue;
                        }
                        else if (colIndex.Equals("colNotesValue"))
                        {
                            if (_screen.MarketWatchProperties.ShowNotesColumn)
                                continue;
                        }
                        else if (colIndex.Equals("colAlertsValue"))
                        {
                            if (_screen.MarketWatchProperties.ShowAlertsColumn)
                                continue;
                        }
                        else if (colIndex.Equals("colNewsValue"))
                        {
                            if (_screen.MarketWatchProperties.ShowNewsColumn)
                                continue;
                        }

                        columnsToBeRemoved.Add(colIndex);
                    }
                }

                for (int i = 0; i < columnsToBeRemoved.Count; i++)
                {
                    // A removed column's conditional format entry is deleted with it.
                    _screen.CustomIGrid1.Cols.RemoveAt(columnsToBeRemoved[i]);

                    _screen.ColumnsConditionalFormat.DeleteConditionalFormattingForColumn(columnsToBeRemoved[i]);
                }

                foreach (iGCol col in _screen.CustomIGrid1.Cols)
                {
                    // Every column is unlocked first; the fixed value columns are locked again
                    // after reordering.
                    col.AllowMoving = true;
                    col.AllowSizing = true;
                }

                // Counts the fixed columns shown, minus 1. Moving News, Alerts, Notes and Losses
                // each to 0 in that order leaves Losses first and News fourth; with all four on
                // the value is 3.
                int finalColIndex = -1;

                if (_screen.MarketWatchProperties.ShowNewsColumn)
                {
                    _screen.CustomIGrid1.Cols["colNewsValue"].Move(0);
                    finalColIndex++;
                }

                if (_screen.MarketWatchProperties.ShowAlertsColumn)
                {
                    _screen.CustomIGrid1.Cols["colAlertsValue"].Move(0);
                    finalColIndex++;
                }

                if (_screen.MarketWatchProperties.ShowNotesColumn)
                {
                    _screen.CustomIGrid1.Cols["colNotesValue"].Move(0);
                    finalColIndex++;
                }

                if (_screen.MarketWatchProperties.ShowCompaniesWithAccumulatedLossesColumn)
                {
                    _screen.CustomIGrid1.Cols["colColumnsWithAccumulatedLossesValue"].Move(0);
                    finalColIndex++;
                }

                // Take a copy of the Removed Column 
                List<string> columns = new List<string>(_screen.MarketWatchProperties.VisibleColumns);

                // Update Properties.VisibleColumn 
                foreach (string id in removedColumns)
                {
                    if (columns.IndexOf(id) != -1)
                        columns.Remove(id);

                    _screen.ColumnsConditionalFormat.DeleteConditionalFormattingForColumn(id);
                }
                // Unknown column keys are dropped from the saved visible list along with their
                // conditional formats.
                _screen.MarketWatchProperties.VisibleColumns = columns.ToArray();

                // Visible column j goes to position finalColIndex + j + 1, right after the fixed
                // columns. With two fixed columns and three visible ones, they go to 2, 3 and 4.
                for (int j = 0; j <= _screen.MarketWatchProperties.VisibleColumns.Length - 1; j++)
                {
                    string key = _screen.MarketWatchProperties.VisibleColumns[j];

                    int newIndex = finalColIndex + j + 1;
                    //In case of deleting the out most right column , once you click on another column , the grid makes an exception  
                    if (newIndex != _screen.CustomIGrid1.Cols.Count)
                        _screen.CustomIGrid1.Cols[key].Move(newIndex);
                }

                // Fixed value columns can be neither moved nor resized; the direction column keeps
                // a fixed width but can still move.
                if (_screen.CustomIGrid1.Cols.KeyExists("colNewsValue"))
                {
                    _screen.CustomIGrid1.Cols["colNewsValue"].AllowMoving = false;
                    _screen.CustomIGrid1.Cols["colNewsValue"].AllowSizing = false;
                }

                if (_screen.CustomIGrid1.Cols.KeyExists("colAlertsValue"))
                {
                    _screen.CustomIGrid1.Cols["colAlertsValue"].AllowMoving = false;
                    _screen.CustomIGrid1.Cols["colAlertsValue"].AllowSizing = false;
                }

                if (_screen.CustomIGrid1.Cols.KeyExists("colNotesValue"))
                {
                    _screen.CustomIGrid1.Cols["colNotesValue"].AllowMoving = false;
                    _screen.CustomIGrid1.Cols["colNotesValue"].AllowSizing = false;
                }

                if (_screen.CustomIGrid1.Cols.KeyExists("colColumnsWithAccumulatedLossesValue"))
                {
                    _screen.CustomIGrid1.Cols["colColumnsWithAccumulatedLossesValue"].AllowMoving = false;
                    _screen.CustomIGrid1.Cols["colColumnsWithAccumulatedLossesValue"].AllowSizing = false;
                }

                if (_screen.CustomIGrid1.Cols.KeyExists("colDirection"))
                {
                    _screen.CustomIGrid1.Cols["colDirection"].AllowSizing = false;
                }

                // Sortability is reapplied last, so columns created in this pass get the sort type
                // for the current section state.
                UpdateColumnsSortingState();
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        public void AddGenericColumn(GenericColumnInfo columnInfo)
        {
            // The column must be known to `AvailableColumnsService`, since its caption and font
            // flag are read. The width is a flat 100, without font scaling.
            AvailableColumnInfo column = AvailableColumnsService.Instance.GetColumnInfo(columnInfo.Id, true);

            _screen.CustomIGrid1.AddDefaultColumn(columnInfo.Id, column.Caption, 100, column.NeedNumbersFont, true);
            _screen.ColumnsConditionalFormat.AddConditionalFormatting(columnInfo.Id, columnInfo.ConditionalFormatId);

            // The subscription update is scheduled, then the column is added to sort tracking and
            // sortability is reapplied, as `UpdateVisibleColumns` does.
            _screen.CallSubscriptionTopicUpdatedWithDelay();

            if (!this._columnsAddedAfterUpdateSortingState.Contains(column.Name))
                this._columnsAddedAfterUpdateSortingState.Add(column.Name);

            UpdateColumnsSortingState();
        }

        public String[] GetPropertiesVisibleColumns()
        {
            // Orders columns by their display `Order`, leaving out the four fixed value columns.
            // With Losses 0, Notes 1, Last 2 and Change 3, the result is Last then Change.
            SortedList<int, String> orderedList = new SortedList<int, String>();

            //Market Watch Screen , when you switch from One screen to other screens , screen ocuppies much more space
            foreach (iGCol col in _screen.CustomIGrid1.Cols)
            {
                String colKey = col.Key;

                if (colKey == "colColumnsWithAccumulatedLossesValue" || colKey == "colNotesValue" || colKey == "colAlertsValue" || colKey == "colNewsValue")
                    continue;

                orderedList.Add(col.Order, colKey);
            }

            String[] orderredArr = new String[orderedList.Values.Count];
            orderedList.Values.CopyTo(orderredArr, 0);

            return orderredArr;
        }

        private void ResetSorting()
        {
            try
            {
                // Watchlist sector symbols give the target order; an empty sector leaves rows as
                // they are.
                List<String> companyList = WatchlistsService.Instance.GetWatchlist(_screen.MarketWatchProperties.WatchlistID).GetSector(_screen.MarketWatchProperties.SectorID).ToSymbols();
                if (companyList.Count < 1)
                    return;

                int index = 0;
                // Matching rows move to the top in list order, and `index` advances only on a
                // move. For list [A, B, C] and grid rows C, X, A: A goes to 0, C to 1, and X stays
                // after them.
                for (int i = 0; i < companyList.Count; i++)
                {
                    if (_screen.CustomIGrid1.Rows.KeyExists(companyList[i]))
                    {
                        _screen.CustomIGrid1.Rows[companyList[i]].Move(index);
                        index++;
                    }
                }
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        public void ChangedRow()
        {
            try
            {
                // With no current row, auto-linking gets an empty key.
                String currentRowkey = "";
                if (_screen.CustomIGrid1.CurRow != null)
                    currentRowkey = _screen.CustomIGrid1.CurRow.Key;

                _screen.PerformAutoLink(currentRowkey);
            }
            catch (Exception ex) { ServerLogger.Instance.LogError(ex); }
        }

        public int GetColWidth(String colKey)
        {
            // Unknown columns get width 0.
            AvailableColumnInfo colInfo = AvailableColumnsService.Instance.GetColumnInfo(colKey, true);
            if (colInfo == null)
                return 0;

            int colWidth = colInfo.Width;
            clsFontController.FontSizeType fontType = ApplicationStateService.Instance.ApplicationProperties.GeneralFormat.CurrentFontSize;

            // Only font sizes 14, 16 and 18 scale the width, by 1.2, 1.4 and 1.6; 80 becomes 96,
            // 112 or 128, truncated to an integer. Other sizes keep the default.
            switch (fontType)
            {
                case clsFontController.FontSizeType.Font_10:
                    break;
                case clsFontController.FontSizeType.Font_11:
                    break;
                case clsFontController.FontSizeType.Font_12:
                    break;
                case clsFontController.FontSizeType.Font_13:
                    break;
                case clsFontController.FontSizeType.Font_14:
                    colWidth = (int)(colWidth * 1.2);
                    break;
                case clsFontController.FontSizeType.Font_15:
                    break;
                case clsFontController.FontSizeType.Font_16:
                    colWidth = (int)(colWidth * 1.4);
                    break;
                case clsFontController.FontSizeType.Font_17:
                    break;
                case clsFontController.FontSizeType.Font_18:
                    colWidth = (int)(colWidth * 1.6);
                    break;
            }

            return colWidth;
        }

        public bool IsColumnUsedInGrid(String colId)
        {
            // Linear scan with ordinal, case-sensitive key comparison.
            foreach (iGCol col in _screen.CustomIGrid1.Cols)
                if (String.Equals(col.Key, colId))
                    return true;

            return false;
        }

        /// <summary>
        /// in case that the column sorting type is not normal disable sorting
        /// </summary>
        public void UpdateColumnsSortingState()
        {
            // With sections, every tracked column gets `NotSet`, disabling sorting; without
            // sections they get `Generic`. Untracked columns keep whatever sort type they already
            // have in both cases.
            if (_screen.MarketWatch_Watchlist.IsWatchlistContainsSections)
            {
                foreach (iGCol col in _screen.CustomIGrid1.Cols)
                {
                    if (this._columnsAddedAfterUpdateSortingState.Contains(col.Key))
                        col.SortType = iGSortType.NotSet;
                }

                return;
            }

            foreach (iGCol col in _screen.CustomIGrid1.Cols)
            {
                if (this._columnsAddedAfterUpdateSortingState.Contains(col.Key))
                    col.SortType = iGSortType.Generic;
            }
        }
		#endregion
	}
}
