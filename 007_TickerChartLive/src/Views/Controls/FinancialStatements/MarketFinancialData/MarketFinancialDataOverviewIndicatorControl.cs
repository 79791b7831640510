/*
 * A WinForms control that shows one financial indicator as a titled list of up to ten companies,
 * with a link to the full market financial data screen. Quote updates come in through
 * PushRealTime, which keeps the latest value for each symbol in a dictionary and marks values that
 * changed. FillGridData then sorts that dictionary by the category's sorting rule, rebuilds the
 * grid with the top ten, starts up or down highlight fades for changed values and restores the
 * previous selection. Choosing a row with the mouse or arrow keys sends its symbol to linked
 * screens, and the context-menu interface methods read the current row's symbol.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.ToolTips;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Highlight;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Screens.FinancialStatements.MarketFinancialData;
using TickerChartLive_Properties;
using TickerChartDocking.Docking;
using TickerChartLive.Services.DataStreaming;
using ObtaRia;
using FieldFormatingService = Common.FormattingValuesUtilsForLive;

namespace TickerChartLive.Views.Controls.FinancialStatements.MarketFinancialData
{
    public partial class MarketFinancialDataOverviewIndicatorControl : UserControl, IContextMenuInfo
    {
        #region Members

        /// <summary>
        /// Empty means no GUID has been made yet; UniquelyId fills it on first read.
        /// </summary>
        private string _uniqueilyId = string.Empty;

        // This is used for sorting report values. We store it in order to keep the same sorting upon real-time updates
        private FinancialReportSortingType _financialReportSortingType;

        /// <summary>
        /// Setting this through the property also sets _financialReportSortingType, so the two
        /// always change together.
        /// </summary>
        private FinancialIndicatorsGroupedCategory _financialIndicatorsGroupedCategory;
        private string _watchlistId;
        private string _financialIndicatorId;

        /// <summary>
        /// Latest value per symbol, keyed by symbol. PushRealTime fills it, ResetGrid replaces it,
        /// and FillGridData reads it.
        /// </summary>
        private Dictionary<string, FinancialReportOverviewReportValue> _indicatorValuesDictionary;

        private CustomLabel _label;
        private CustomGrid _grid;
        private CustomLinkLabel _linkMore;
        /// <summary>
        /// The cell mouse-leave handler hides the tooltip only while this is true, then clears it.
        /// </summary>
        private bool _tooltipFlag;
        private Common.AsyncWorker.clsRequestInfo _gridCompanyPricesRequestInfo;
        /// <summary>
        /// Symbol context menu attached to the grid; it is given this control so it can ask for the
        /// current symbol.
        /// </summary>
        private ContextMenuSymbolControl _cms;

        #endregion 

        #region Properties

        /// <summary>
        /// Returns a GUID string made on first read and kept for the life of the control.
        /// </summary>
        string UniquelyId
        {
            get
            {
                if (string.IsNullOrEmpty(_uniqueilyId))
                {
                    _uniqueilyId = ConversionUtils.ToString(Guid.NewGuid());
                }
                return _uniqueilyId;
            }
        }

        public FinancialIndicatorsGroupedCategory FinancialIndicatorsGroupedCategory
        {
            get { return _financialIndicatorsGroupedCategory; }
            // Dividends and results sort ascending and ignore zero and lower values; every other
            // category sorts descending. A new category takes effect on the next FillGridData.
            set
            {
                _financialIndicatorsGroupedCategory = value;
                switch (_financialIndicatorsGroupedCategory)
                {
                    case FinancialIndicatorsGroupedCategory.Financial_Dividends:
                    case FinancialIndicatorsGroupedCategory.Financial_Results:
                        _financialReportSortingType = FinancialReportSortingType.AscendingIgnoringZeroAndLessValues;
                        break;
                    default:
                        _financialReportSortingType = FinancialReportSortingType.Descending;
                        break;
                }
            }
        }

        public string WatchlistId
        {
            get { return _watchlistId; }
            set { _watchlistId = value; }
        }

        public string FinancialIndicatorId
        {
            get { return _financialIndicatorId; }
            private set { _financialIndicatorId = value; }
        }

        #endregion

        #region Constructor

        public MarketFinancialDataOverviewIndicatorControl(string financialIndicatorId,
            FinancialIndicatorsGroupedCategory financialIndicatorsGroupedCategory)
            : base()
        {
            // The category is set before any data arrives, so the sorting type is ready for the
            // first FillGridData.
            FinancialIndicatorId = financialIndicatorId;
            FinancialIndicatorsGroupedCategory = financialIndicatorsGroupedCategory;
            _indicatorValuesDictionary = new Dictionary<string, FinancialReportOverviewReportValue>();

            // InitializeComponent sets the size to 350 by 260, and InitDesign reads Width. The
            // label, grid and link are each 350 - 10 = 340 wide. UpdateLayout must come after the
            // controls are added, and InitGridColumns and BuildContextMenu need _grid to exist.
            InitializeComponent();
            InitDesign();
            UpdateLayout();
            InitGridColumns();
            BuildContextMenu();
        }

        #endregion

        #region Methods
        private void InitDesign()
        {
            _label = new CustomLabel();
            _grid = new CustomGrid();
            _linkMore = new CustomLinkLabel();

            // BeginInit and EndInit bracket all grid property changes so the grid applies them as
            // one batch.
            _grid.BeginInit();

            // label
            _label.BackColor = Color.Transparent;
            _label.LabelForeColor = ObtaRia.Main.CurrentTheme.OverviewSemiEnabledForeColor;
            _label.Location = new Point(5, 5);
            _label.Size = new Size(Width - 10, 21);
            _label.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
            _label.NonResizableFont = true;
            _label.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            //grid
            _grid.ForeColor = ObtaRia.Main.CurrentTheme.OverviewSemiActiveForeColor;
            // The grid starts at the label's bottom, 5 + 21 = 26. The link later goes at 26 + 210
            // + 5 = 241.
            _grid.Location = new Point(5, _label.Bottom);
            _grid.BorderStyle = iGBorderStyle.Style3D;
            _grid.Grid_Selection_ForeColor = Color.Empty;
            _grid.HotTracking = false;
            // AutoResizeHeight lets row heights follow their content.
            _grid.LayoutObject.Flags = iGLayoutFlags.AutoResizeHeight | iGLayoutFlags.DetailsEnabled;
            _grid.PageCapacity = 300;
            _grid.SelCellsForeColor = Color.Empty;
            _grid.SelCellsForeColorNoFocus = Color.Empty;
            _grid.SelectionMode = iGSelectionMode.One;
            _grid.ShowHorizontalGridlines = true;
            _grid.SingleClickEdit = true;
            _grid.RowHeader.Visible = false;
            _grid.FollowGlobalSettings = false;

            _grid.ShowVerticalGridlines = false;
            _grid.ShowVLastColLine = false;

            _grid.ShowHorizontalGridlines = false;
            _grid.ShowHLastRowLine = false;

            _grid.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            _grid.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            _grid.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            _grid.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            _grid.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            _grid.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            
            _grid.Header.BackColor = Color.Transparent;
            _grid.Header.Visible = false;
            _grid.Size = new Size(Width - 10, 210);
            // Both scroll bars are hidden. Ten rows of 21 pixels make 210, the grid's height set
            // above, so the top-ten list fits without scrolling.
            _grid.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
            _grid.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
            _grid.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _grid.NonResizableFont = true;
            _grid.DefaultRow.Height = 21;
            // Formatting, resize, mouse and key handlers are attached here. The grid events drive
            // the alternating colors, column widths, tooltip hiding and auto-linking.
            _grid.CellDynamicFormatting += GridData_CellDynamicFormatting;
            _grid.Resize += GridData_Resize;
            _grid.CellMouseLeave += IGrid1_CellMouseLeave;
            _grid.KeyUp += GridData_KeyUp;
            _grid.MouseDown += GridData_MouseDown;

            //more 
            _linkMore.BackColor = Color.Transparent;
            _linkMore.LinkBehavior = LinkBehavior.NeverUnderline;
            _linkMore.Location = new Point(5, _grid.Bottom + 5);
            _linkMore.Width = Width - 10;
            _linkMore.TabStop = true;
            _linkMore.NonResizableFont = true;
            _linkMore.LinkClicked += LnkMore_LinkClicked;
            _linkMore.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            _linkMore.Text = "MORE...".ArabizingFormText(128);


            //control
            Controls.Add(_label);
            Controls.Add(_grid);
            Controls.Add(_linkMore);

            _grid.EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Hides the financial tooltip when the mouse leaves a cell, only if the flag says it is
        /// shown. Any exception is logged instead of thrown into the grid's event.
        /// </summary>
        private void IGrid1_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            try
            {
                if (!_tooltipFlag)
                {
                    return;
                }
                _tooltipFlag = false;
                ToolTipService.Instance.Hide(ToolTipType.FinancialMoreInfoToolTip);
            }
            catch (Exception exception)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(exception);
            }
        }

        private void UpdateLayout()
        {
            // Only Arabic layouts are mirrored; otherwise the left-to-right positions from
            // InitDesign stay.
            if (!GlobalFlags.IsArabic) return;

            foreach (var control in Controls)
            {
                Control tmp = (Control)control;
                // Mirrors X around the control's width. For example, the 340-wide label at X = 5
                // in a 350-wide control gets 350 - 340 - 5 = 5.
                tmp.Location = new Point(Width - tmp.Width - tmp.Location.X, tmp.Location.Y);
                tmp.RightToLeft = RightToLeft.Yes;
            }

            // Right anchors make the mirrored label and link follow the right edge on resize. The
            // grid is already anchored to both sides.
            _linkMore.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            _label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        }

        private void InitGridColumns()
        {
            // Clearing first leaves exactly two columns, company name with icon and value. Cell
            // indexes 0 and 1 in FillGridData depend on this order.
            _grid.Rows.Clear();
            _grid.Cols.Clear();

            var indicatorColumnInfo = AvailableColumnsService.Instance.GetColumnInfo(NavigationItem_Properties.Navigation_CompanyName, true);
            _grid.AddColumnWithIcons(
                indicatorColumnInfo.Name, "",
                indicatorColumnInfo.Width,
                indicatorColumnInfo.NeedNumbersFont,
                new List<ColumIconDetails>
                    {
                        new ColumIconDetails(GridIconType.All_Companies,1)
                    },
                false, false).AllowMoving = false;
            var valueColumnInfo = AvailableColumnsService.Instance.GetColumnInfo(NavigationItem_Properties.FinancialReport_Value, true);
            // The value column is 80 pixels wide and right-aligned. GridData_Resize keeps that
            // width and gives the rest to the company column.
            var valueCol = _grid.AddDefaultColumn(valueColumnInfo.Name, "",
                80,
                valueColumnInfo.NeedNumbersFont, false, false);
            valueCol.AllowMoving = false;
            valueCol.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Returns the selected row's key. With no selection, it returns the first row whose symbol
        /// is not an index. It returns null when there are no rows, or when every row is an index.
        /// </summary>
        public string GetActiveSymbol()
        {
            if (_grid.Rows.Count > 0)
            {
                if (_grid.SelectedRows.Count > 0)
                {
                    return _grid.SelectedRows[0].Key;
                }
                foreach (iGRow row in _grid.Rows)
                {
                    string symbol = row.Key;
                    if (MarketsInfoService.Instance.IsIndex(symbol))
                    {
                        continue;
                    }
                    return symbol;
                }
            }
            return null;
        }

        public void SetTitle(string title)
        {
            _label.Text = title;
        }

        /// <summary>
        /// Ten blank rows fill the 210-pixel grid while no data is shown. Replacing the dictionary
        /// drops every stored value, so the next fill starts from new pushes only.
        /// </summary>
        public void ResetGrid()
        {
            _grid.Rows.Clear();
            _grid.Rows.Count = 10;
            _indicatorValuesDictionary = new Dictionary<string, FinancialReportOverviewReportValue>();
        }

        /// <summary>
        /// Does nothing when highlighting is disabled. Otherwise it paints the cell in the up or
        /// down colors at once and registers the cell with HighlightService, keyed by the grid's
        /// hash code. HighlightService later calls OnFinishFadeCell to end the fade.
        /// </summary>
        public void UpdatePriceHighlightColor(iGCell cell, bool isUp)
        {
            if (!ApplicationStateService.Instance.ApplicationProperties.GridColors.IsHighlightEnabled)
                return;

            Color backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_BackColor;
            Color foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_FontColor;
            if (!isUp)
            {
                backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_BackColor;
                foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_FontColor;
            }

            OnFadeCell(cell.RowKey, cell.ColKey, backColor, foreColor);
            HighlightService.GetInstance.Highlight(
                ConversionUtils.ToString(_grid.GetHashCode()),
                cell.RowKey,
                cell.ColKey,
                OnFinishFadeCell);
        }

        private void OnFadeCell(string rowKey, string colKey, Color backColor, Color foreColor)
        {
            var cell = _grid.Cells[rowKey, colKey];
            // This tag makes GridData_CellDynamicFormatting skip the cell, so the alternating row
            // colors do not paint over the highlight.
            cell.AuxValue = "Cell_Price_Fade";
            cell.BackColor = backColor;
            cell.ForeColor = foreColor;
        }

        /// <summary>
        /// Clears the fade tag so dynamic formatting takes over again. Cells whose row or column
        /// key no longer exists are skipped, because FillGridData may rebuild the rows before the
        /// fade ends.
        /// </summary>
        public void OnFinishFadeCell(List<HighlightInfo> highlights)
        {
            foreach (var highlightInfo in highlights)
            {
                if (!(_grid.Rows.KeyExists(highlightInfo.RowKey)
                    && _grid.Cols.KeyExists(highlightInfo.ColKey)))
                {
                    continue;
                }
                var cell = _grid.Cells[highlightInfo.RowKey, highlightInfo.ColKey];
                cell.AuxValue = null;
            }
        }

        /// <summary>
        /// Only fields whose lowercased name equals _financialIndicatorId and that carry a
        /// non-empty original value are used. The indicator id must therefore be lowercase to
        /// match. Non-double values are stored as 0.
        /// </summary>
        public void PushRealTime(QuoteMessage update, string symbol, bool isSnapShot)
        {
            foreach (var fieldType in update.ChangedData.Keys)
            {
                string field = fieldType.ToLower();
                if (String.IsNullOrEmpty(update.ChangedData[fieldType].OriginalValue) || field != _financialIndicatorId) 
                    continue;
                // The first update for a symbol creates its entry, so the list grows as symbols
                // report.
                if (!_indicatorValuesDictionary.ContainsKey(symbol))
                {
                    _indicatorValuesDictionary[symbol] = new FinancialReportOverviewReportValue(symbol);
                }
                var reportValue = _indicatorValuesDictionary[symbol];
                // The previous value is kept so FillGridData can choose an up or down highlight.
                reportValue.OldValue = reportValue.NewValue;
                reportValue.NewValue = 
                    update.ChangedData[fieldType].Type == FieldType.Double
                        ? update.ChangedData[fieldType].DoubleValue
                        : 0;
                reportValue.FormattedValue = update.ChangedData[fieldType].FormattedValue;

                // Market cap compares the unlowered field name with the constant. Its value is
                // shown in millions and reformatted. For example, 2,500,000,000 becomes 2500. A
                // formatted value of "-" or empty keeps the raw value.
                if (fieldType == NavigationItem_Properties.FinancialReport_MarketCap && 
                    !string.IsNullOrEmpty(reportValue.FormattedValue) && 
                    reportValue.FormattedValue != "-") 
                {
                    if (update.ChangedData[fieldType].Type == FieldType.Double)
                    {
                        double tmpValue = update.ChangedData[fieldType].DoubleValue/1000000;
                        reportValue.NewValue = tmpValue;
                        reportValue.FormattedValue =
                            FieldFormatingService.Instance.FormatField(
                                fieldType,
                                ConversionUtils.ToString(tmpValue),
                                symbol);
                    }
                }

                // Snapshots never set IsUpdated, so loading the first values does not flash cells.
                if (isSnapShot) continue;
                // The flag stays set until FillGridData shows that symbol in the top ten and
                // clears it. Symbols outside the top ten keep their flag.
                if(reportValue.OldValue != reportValue.NewValue)
                    reportValue.IsUpdated = true;
            }
        }

        /// <summary>
        /// Sort Market Value data
        /// </summary>
        public List<FinancialReportOverviewReportValue> SortReportData(
            List<FinancialReportOverviewReportValue> reportData,
            FinancialReportSortingType sortingType)
        {
            // List.Sort is not stable, so companies with equal values may swap places between
            // fills.
            var tempList = new List<FinancialReportOverviewReportValue>(reportData); // To not break the flow.
            switch (sortingType)
            {
                case FinancialReportSortingType.Descending:
                    tempList.Sort((x, y) => FinancialDataService.Instance.DescendingComparerResult(x.NewValue, y.NewValue));
                    return tempList;
                case FinancialReportSortingType.AscendingIgnoringZeroAndLessValues:
                    tempList.Sort((x, y) => FinancialDataService.Instance.AscendingIgnoringZeroAndLessValuesComparerResult(x.NewValue, y.NewValue));
                    return tempList;
                default:
                    // An unknown sorting type throws instead of returning an unsorted list.
                    throw new Exception("ILLEGAL FinancialReportSortingType");
            }
        }

        public void FillGridData()
        {
            // The selected symbol is read before the rows are cleared so the selection can be
            // restored after the rebuild.
            string activeMarketInfoSymbol = null;
            if (_grid.SelectedRows.Count > 0)
            {
                activeMarketInfoSymbol = _grid.SelectedRows[0].Key;
            }
            _grid.Rows.Clear();

            List<FinancialReportOverviewReportValue> filledSortedList =
                SortReportData(
                    new List<FinancialReportOverviewReportValue>(_indicatorValuesDictionary.Values),
                    _financialReportSortingType);

            // Takes at most ten entries. For example, 25 values give rows 0 to 9, while 4 values
            // give only 4 rows with no padding. An empty list gives ten blank rows, as in
            // ResetGrid.
            List<FinancialReportOverviewReportValue> list = filledSortedList.GetRange(0, Math.Min(10, filledSortedList.Count));
            if (list.Count == 0)
            {
                _grid.Rows.Count = 10;
                return;
            }

            for (int i = 0; (i < list.Count); i++)
            {
                _grid.Rows.Add();
                // The row key is set to the company's symbol. GetCompanySymbol, the context menu
                // and selection restoring all rely on it.
                var cinfo = MarketsInfoService.Instance.GetCompanyInfo(list[i].Symbol);
                _grid.Rows[i].Cells[0].Value = cinfo.CreateCellWithIconInfo(cinfo.Name, GridIconType.All_Companies);
                _grid.Rows[i].Cells[1].Value = list[i].FormattedValue;
                _grid.Rows[i].Key = cinfo.Symbol;
            }

            // Highlights run after all rows exist. The fade is up when the new value is greater
            // than the old one, otherwise down, and the flag is cleared so the same change is not
            // shown twice.
            for (int i = 0; i < list.Count; i++)
            {
                if (!list[i].IsUpdated) continue;
                UpdatePriceHighlightColor(_grid.Rows[i].Cells[1], (list[i].NewValue > list[i].OldValue));
                list[i].IsUpdated = false;
            }

            // The old selection is restored only if that symbol is still in the top ten.
            if (!string.IsNullOrEmpty(activeMarketInfoSymbol) &&
                _grid.Rows.KeyExists(activeMarketInfoSymbol))
            {
                _grid.Rows[activeMarketInfoSymbol].Selected = true;
            }
        }

        /// <summary>
        /// Keeps the value column at 80 pixels and gives the rest to the company column. For
        /// example, a 340-wide grid gives 260 to the company column. It does nothing before the
        /// columns exist.
        /// </summary>
        private void GridData_Resize(object sender, EventArgs e)
        {
            if (_grid.Cols.Count == 0)
                return;

            int width = _grid.Width;
            int val = 80;
            int com = width - val;
            _grid.Cols[NavigationItem_Properties.FinancialReport_Value].Width = val;
            _grid.Cols[NavigationItem_Properties.Navigation_CompanyName].Width = com;
        }

        /// <summary>
        /// Cells tagged by OnFadeCell keep their highlight colors. Other cells get odd or even row
        /// colors from the grid color settings. Index rows then take the theme's index colors
        /// instead.
        /// </summary>
        private void GridData_CellDynamicFormatting(
            object sender,
            iGCellDynamicFormattingEventArgs e)
        {
            var cell = _grid.Cells[e.RowIndex, e.ColIndex];
            if (cell.AuxValue != null &&
                cell.AuxValue is string &&
                ConversionUtils.ToString(cell.AuxValue) == "Cell_Price_Fade")
            {
                return;
            }

            var cMarketWatchColumnColor = new clsMarketWatchColumnColor(
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
            e.BackColor = (e.RowIndex%2 != 0) ? cMarketWatchColumnColor.Odd_BackColor : cMarketWatchColumnColor.Even_BackColor;
            e.ForeColor = (e.RowIndex%2 != 0) ? cMarketWatchColumnColor.Odd_ForeColor : cMarketWatchColumnColor.Even_ForeColor;

            // Index Section
            if (MarketsInfoService.Instance.IsIndex(cell.RowKey))
            {
                e.BackColor = ObtaRia.Main.CurrentTheme.Grid_Index_BackColor;
                e.ForeColor = ObtaRia.Main.CurrentTheme.Grid_Index_ForeColor;
            }
        }

        /// <summary>
        /// Up and Down keys move the current row, so the new row's company is sent to linked
        /// screens.
        /// </summary>
        private void GridData_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                ChangedRow();
            }
        }

        /// <summary>
        /// Only a left click on a cell links its company. Clicks on empty grid space and other
        /// buttons are ignored.
        /// </summary>
        private void GridData_MouseDown(object sender, MouseEventArgs e)
        {
            if (_grid.Cells.FromPoint(e.X, e.Y) == null)
            {
                return;
            }
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            ChangedRow();
        }

        /// <summary>
        /// Opens the market financial data screen for this watchlist and grouped category. The
        /// screen opens on financial ratios with the primary indicators.
        /// </summary>
        private void LnkMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var financialStatementParams = new MarketFinancialDataScreenParams();
            financialStatementParams.WatchlistId = WatchlistId;
            financialStatementParams.FinancialReportCategory = FinancialReportCategory.FinancialRatios;
            financialStatementParams.FinancialIndicatorsCategory = FinancialIndicatorsCategory.Primary;
            financialStatementParams.FinancialIndicatorsGroupedCategory = FinancialIndicatorsGroupedCategory;
            DockableScreensService.Instance.OpenDockableWindow(financialStatementParams);
        }

        /// <summary>
        /// The menu is the grid's ContextMenuStrip and offers company name, open-in-screen and
        /// add-to-watchlist items.
        /// </summary>
        private void BuildContextMenu()
        {
            _cms = new ContextMenuSymbolControl(175, this);
            _cms.Opening += ContextMenuSymbol_Opening;
            _grid.ContextMenuStrip = _cms;
            _cms.AddItem_CompanyNameItem();
            _cms.AddItem_OpenInScreenItem();
            _cms.AddItem_AddCompanyToWatchlist(true, this);
        }

        /// <summary>
        /// Cancels the menu when the mouse is not over a row or the row has no key, such as the
        /// blank rows added by ResetGrid.
        /// </summary>
        private void ContextMenuSymbol_Opening(object sender, CancelEventArgs e)
        {
            var rows = _grid.Rows;
            var point = _grid.MouseLocation;
            if (rows.FromY(point.Y) == null || string.IsNullOrEmpty(rows.FromY(point.Y).Key)) e.Cancel = true;
        }

        /// <summary>
        /// This control always reports black as its auto-link color.
        /// </summary>
        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLinkColor.Black;
        }

        /// <summary>
        /// The current row changed: its company goes to the screens linked to the screen that
        /// holds this control.
        /// </summary>
        private void ChangedRow()
        {
            // Linking happens only when the control sits in a TCDockContent form and the current
            // row has a symbol.
            TickerChartLive.Views.Screens.TickerChartDockContent.TCDockContent screen = FindForm() as TickerChartLive.Views.Screens.TickerChartDockContent.TCDockContent;
            string symbol = GetCompanySymbol();
            if (screen != null && symbol != null)
                screen.PerformAutoLink(symbol);
        }

        /// <summary>
        /// Returns the current row's key, or null when the grid has no rows or the row has no key.
        /// </summary>
        public string GetCompanySymbol()
        {
            if (_grid.Rows.Count < 1) return null;
            if (_grid.Rows[_grid.CurRowIndex].Key == null) return null;
            return _grid.Rows[_grid.CurRowIndex].Key;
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
            return _grid;
        }

        public void SelectWatchlist(string watchlistID)
        {
        }

        /// <summary>
        /// Always one element, the current symbol, which is null when no row has a key.
        /// </summary>
        public List<string> GetSelectedSymbols()
        {
            return new List<string>() { GetCompanySymbol() };
        }
        #endregion

        #region Designer

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container when disposing, then lets the base class release the
        /// control.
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
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(350, 260);
        }

        #endregion
    }
}
