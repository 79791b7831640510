/*
 * Shows one company's instant detailed quote as a borderless grid of caption/value pairs, with
 * several pairs on each row, themed colors, and right-to-left mirroring when the Arabic flag is
 * set. SetColumns builds the rows and columns from the configured visible field keys and records
 * each field's value cell and position. SnapShotRecieved then takes streamed field dictionaries,
 * keeps per-topic price state in GridRowInfo objects, and writes formatted values, direction
 * arrows and signal records into those cells. Grid events repaint from that shared state: fonts
 * and up/down colors, a two-color bar, signal circles with text, and themed arrow images.
 * CompanySymbol must be set before SetColumns, and updates reach cells only after SetColumns has
 * filled the cell map.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;

using FenvoVo.CustomControls.CustomGridControl;
using Common;
using Common.Market;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.MarketScope;
using TickerChartLive.Views.Screens.MarketWatch;
using ObtaRia;
using TickerChartLive_Properties;
using static Common.StringFormatUtil;

namespace TickerChartLive.Views.Controls.InstantDetailedQuote
{


    public class InstantDetailedQuoteCustomGridControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// SetColumns uses this value to look up company details. IGrid1_CellDynamicFormatting uses
        /// it as the key into _InstantFieldsInfo, so up/down coloring only happens when it equals
        /// the "part1_part2" topic key built in SnapShotRecieved.
        /// </summary>
        public string CompanySymbol
        {
            get
            {
                return _CompanySymbol;
            }

            set
            {
                _CompanySymbol = value;
            }
        }

        /// <summary>
        /// The widths dictionary goes into a static field, so every instance's SetColumns uses the
        /// widths passed to the most recently constructed instance. SetColumns reads it by
        /// position, so its keys must run from 0 to Count-1. Construction builds the grid, image
        /// lists and layout, but no columns or rows; SetColumns adds those.
        /// </summary>
        public InstantDetailedQuoteCustomGridControl(Dictionary<int, int> columnsNeededWidth)
        {
            _columnsNeededWidth = columnsNeededWidth;
            _InstantFieldsInfo = new Dictionary<string, GridRowInfo>();
            _IGridCellsDictionary = new Dictionary<string, iGCell>();
            _CellSymbolsBeween = new Dictionary<string, string>();

            this.InitializeComponent();
            this.InitDesigner();
            this.FillIGridImageList();
            this.UpdateLayout();

            this.SizeChanged += new EventHandler(InstantDetailedQuoteCustomGridControl_SizeChanged);
        }

        /// <summary>
        /// Builds and configures the grid in code: row and column headers hidden, gridlines in
        /// theme colors, no last vertical line, and the paint and formatting handlers wired before
        /// the grid is added as the only child control.
        /// </summary>
        void InitDesigner()
        {

            this._CustomGrid = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
            ((System.ComponentModel.ISupportInitialize)this._CustomGrid).BeginInit();
            this.SuspendLayout();
            // _CustomGrid
            this._CustomGrid.RowHeader.Visible = false;
            this._CustomGrid.Header.Visible = false;
            this._CustomGrid.HotTracking = false;
            this._CustomGrid.LayoutObject.Flags = (iGLayoutFlags.FixedWidthNotifyResize|iGLayoutFlags.NoSelNotifySetCurCell|iGLayoutFlags.LeaveSelFocusRect);
            this._CustomGrid.Location = new System.Drawing.Point(0, 0);
            this._CustomGrid.Name = "_CustomGrid";
            this._CustomGrid.PageCapacity = 300;
            this._CustomGrid.ShowHorizontalGridlines = true;
            this._CustomGrid.ShowVerticalGridlines = true;
            this._CustomGrid.SingleClickEdit = true;
            this._CustomGrid.TreeCol = null;
            this._CustomGrid.SelectionMode = iGSelectionMode.One;
            this._CustomGrid.BorderStyle = iGBorderStyle.FixedSingle;
            this._CustomGrid.Grid_Selection_ForeColor = System.Drawing.Color.Empty;
            this._CustomGrid.SelCellsForeColor = System.Drawing.Color.Empty;
            this._CustomGrid.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
            this._CustomGrid.BorderWidth = 1;
            this._CustomGrid.BorderStyle = iGBorderStyle.FixedSingle;
            this._CustomGrid.BorderColor = Main.CurrentTheme.Grid_BorderColor;
            this._CustomGrid.BackColor = Main.CurrentTheme.Grid_BackColor;
            this._CustomGrid.ForeColor = Main.CurrentTheme.Grid_ForeColor;
            this._CustomGrid.NonResizableFont = true;
            this._CustomGrid.HorizontalGridlinesColor = this._CustomGrid.VerticalGridlinesColor = Main.CurrentTheme.Grid_Gridlines_Horizontal_Color;
            this._CustomGrid.ShowHLastRowLine = true;
            this._CustomGrid.GroupRowColor = this._CustomGrid.HorizontalGridlinesColor;
            this._CustomGrid.GridLines.ExtendMode = iGGridLinesMode.None;
            this._CustomGrid.GridLines.VerticalLastCol.Width = 0;

            _CustomGrid.FollowGlobalSettings = false;
            // This second SelectionMode assignment replaces the One set above, so no cell can be
            // selected.
            this._CustomGrid.SelectionMode = iGSelectionMode.None;
            _CustomGrid.NonResizableFont = true;

            _CustomGrid.CustomDrawCellForeground += new iGCustomDrawCellEventHandler(IGrid1_CustomDrawCellForeground);
            _CustomGrid.CustomDrawCellBackground += new iGCustomDrawCellEventHandler(IGrid1_CustomDrawCellBackground);
            _CustomGrid.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(IGrid1_CellDynamicFormatting);
            _CustomGrid.CellDrawnImage += new iGCellDrawnImageEventHandler(IGrid1_CellDrawnImage);



            this.Controls.Add(this._CustomGrid);

            ((System.ComponentModel.ISupportInitialize)this._CustomGrid).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds two image sets in identical order: the grid's ImageList and _IGridImageList. Each
        /// holds the down, equal and up arrows at indices 0, 1 and 2, followed by every icon from
        /// GridIconsManager. IGrid1_CellDrawnImage picks the image from the list by the grid's
        /// ImageIndex, so both sets must keep the same order. An image added to only one of them
        /// would shift every later index.
        /// </summary>
        public void FillIGridImageList()
        {

            this._CustomGrid.ImageList = new ImageList();
            this._CustomGrid.ImageList.Images.Clear();
            this._CustomGrid.ImageList.ImageSize = new System.Drawing.Size(12, 12);
            this._CustomGrid.ImageList.Images.Add(Main.CurrentTheme.Grid_DirectionArrowImage_Down);
            this._CustomGrid.ImageList.Images.Add(Main.CurrentTheme.Grid_DirectionArrowImage_Equal);
            this._CustomGrid.ImageList.Images.Add(Main.CurrentTheme.Grid_DirectionArrowImage_Up);

            this._IGridImageList = new List<System.Drawing.Image>();
            this._IGridImageList.Clear();
            this._IGridImageList.Add(Main.CurrentTheme.Grid_DirectionArrowImage_Down);
            this._IGridImageList.Add(Main.CurrentTheme.Grid_DirectionArrowImage_Equal);
            this._IGridImageList.Add(Main.CurrentTheme.Grid_DirectionArrowImage_Up);

            foreach (System.Collections.DictionaryEntry dictionaryEntry in GridIconsManager.LoadAllNames())
            {
                this._CustomGrid.ImageList.Images.Add((System.Drawing.Image)dictionaryEntry.Value);
                this._IGridImageList.Add((System.Drawing.Image)dictionaryEntry.Value);
            }
        }

        /// <summary>
        /// Left is reset to 0 first, so left-to-right layouts always start at the left edge. For
        /// Arabic, the control and the grid switch to right-to-left and the grid is right-aligned.
        /// Example: a 300-pixel grid in a 400-pixel control lands at X 100. After SizeChanged makes
        /// them equal in width, X is 0.
        /// </summary>
        void UpdateLayout()
        {
            this._CustomGrid.Left = 0;
            if (GlobalFlags.IsArabic == false)
            {
                return;
            }

            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            _CustomGrid.RightToLeft = RightToLeft.Yes;
            _CustomGrid.Location = new Point((this.Width - _CustomGrid.Size.Width) - _CustomGrid.Location.X, _CustomGrid.Location.Y);
        }

        /// <summary>
        /// Each configured field takes two adjacent grid columns, caption then value, and
        /// NumberOfColumns pairs fit on each row. Example: NumberOfColumns 3 and 7 visible fields
        /// give columnsNeeded 6 and rowsNeeded ceil(7/3) = 3. The fields then fill pairs 1, 3 and 5
        /// of row 0, pairs 1, 3 and 5 of row 1, and pair 1 of row 2. Rows, columns and both maps
        /// are cleared first, so no cell from an earlier layout is written to afterward.
        /// </summary>
        public void SetColumns()
        {
            this._IGridCellsDictionary.Clear();
            this._CustomGrid.Rows.Clear();
            this._CustomGrid.Cols.Clear();
            _CellSymbolsBeween.Clear();

            int columnsNeeded = ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.NumberOfColumns * 2;
            int rowsNeeded = (int)Math.Ceiling(ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.VisibleColumns.Length / (double)(columnsNeeded / 2));

            string[] visibleColumns = ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.VisibleColumns;


            // The column count comes from the width dictionary, not from columnsNeeded. Zero-based
            // column i is added as gridColumn{i+1} with GridColumnCaption{i+1}. Below, captions
            // are written through GridColumnCaption{n} and values through gridColumn{n+1} with odd
            // n. This puts captions in zero-based columns 0, 2 and 4 and values in 1, 3 and 5,
            // matching the even/odd font choice in IGrid1_CellDynamicFormatting.
            for (int i = 0; i < _columnsNeededWidth.Values.Count; i++)
            {
                _CustomGrid.AddDefaultColumn("gridColumn" + (i + 1) , "GridColumnCaption" + (i + 1), _columnsNeededWidth[i], true).CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            }


            for (int i = 0; i < rowsNeeded; i++)
            {
                _CustomGrid.Rows.Add();
            }


            // columnIndex is the 1-based number of the current pair's caption column. It only
            // advances for keys that AvailableColumnsService resolves, so unresolved keys leave no
            // gap. rowsNeeded still counts those keys, so unresolved keys can leave empty rows at
            // the end.
            int rowIndex = 0;
            int columnIndex = 1;
            for (int i = 0; i < visibleColumns.Length; i++)
            {
                AvailableColumnInfo ColumnInfo = AvailableColumnsService.Instance.GetColumnInfo(visibleColumns[i], true);

                if (ColumnInfo != null)
                {
                    this._CustomGrid.Rows[rowIndex].Cells["GridColumnCaption" + columnIndex].Value = ColumnInfo.Caption;

                    // When a key appears twice, both captions are written, but only the first
                    // value cell is kept in the map, so streamed values reach only that one.
                    if (!_IGridCellsDictionary.ContainsKey(visibleColumns[i]))
                    {
                        _IGridCellsDictionary.Add(visibleColumns[i], this._CustomGrid.Rows[rowIndex].Cells["gridColumn" + (columnIndex + 1)]);
                    }

                    // The position key uses the 1-based caption number, which equals the
                    // zero-based index of the value cell. IGrid1_CellDynamicFormatting builds
                    // "RowIndex_ColIndex" from zero-based indices, so it finds a field only for
                    // value cells; caption cells sit at even indices and never match. Example: row
                    // 1, pair 3 gives "1_3", the value cell in zero-based column 3.
                    if (!_CellSymbolsBeween.ContainsKey(rowIndex + "_" + columnIndex))
                    {
                        _CellSymbolsBeween.Add(rowIndex + "_" + columnIndex, visibleColumns[i]);
                    }

                    columnIndex = columnIndex + 2;
                    // With columnsNeeded 6, columnIndex goes from 5 to 7, which is at least 6, so
                    // placement moves to the next row at column 1.
                    if (columnIndex >= columnsNeeded)
                    {
                        rowIndex++;
                        columnIndex = 1;
                    }
                }
            }

            // Sets per-field styles on value cells, found by splitting the position key back into
            // row and pair number and using gridColumn{number+1}. "306" gets custom background
            // drawing, which IGrid1_CustomDrawCellBackground paints as a bar. "60" displays a
            // right-aligned image for the direction arrow. "1687" and "2060_62_64_65_5" get custom
            // foreground drawing, which IGrid1_CustomDrawCellForeground paints. Each of these
            // cells receives a fresh iGCellStyle.
            foreach (var item in _CellSymbolsBeween)
            {
                if (item.Value == "306")
                {
                    string[] arr = item.Key.Split('_');
                    int rowIndex1 = ConversionUtils.ToInt(arr[0]);
                    int colIndex1 = ConversionUtils.ToInt(arr[1]);
                    this._CustomGrid.Rows[rowIndex1].Cells["gridColumn" + (colIndex1 + 1)].Style = new iGCellStyle();
                    this._CustomGrid.Rows[rowIndex1].Cells["gridColumn" + (colIndex1 + 1)].Style.CustomDrawFlags = iGCustomDrawFlags.Background;
                }
                else if (item.Value == "60")
                {
                    string[] arr = item.Key.Split('_');
                    int rowIndex1 = ConversionUtils.ToInt(arr[0]);
                    int colIndex1 = ConversionUtils.ToInt(arr[1]);

                    this._CustomGrid.Rows[rowIndex1].Cells["gridColumn" + (colIndex1 + 1)].Style = new iGCellStyle();
                    this._CustomGrid.Rows[rowIndex1].Cells["gridColumn" + (colIndex1 + 1)].Style.Flags = iGCellFlags.DisplayImage;
                    this._CustomGrid.Rows[rowIndex1].Cells["gridColumn" + (colIndex1 + 1)].ImageAlign = iGContentAlignment.MiddleRight;

                }
                else if (item.Value == "1687" || item.Value == "2060_62_64_65_5")
                {

                    string[] arr = item.Key.Split('_');
                    int rowIndex1 = ConversionUtils.ToInt(arr[0]);
                    int colIndex1 = ConversionUtils.ToInt(arr[1]);

                    this._CustomGrid.Rows[rowIndex1].Cells["gridColumn" + (colIndex1 + 1)].Style = new iGCellStyle();
                    this._CustomGrid.Rows[rowIndex1].Cells["gridColumn" + (colIndex1 + 1)].Style.CustomDrawFlags = iGCustomDrawFlags.Foreground;
                }
            }

            // The symbol, name and category cells are filled once, from company details. If no
            // details exist for CompanySymbol, the method returns here, which also skips the right
            // alignment for "306".
            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
            if (companyInfo == null)
            {
                return;
            }

            if (_IGridCellsDictionary.ContainsKey("symbol"))
            {
                _IGridCellsDictionary["symbol"].Value = companyInfo.SymbolWithoutAbrv;
            }

            if (_IGridCellsDictionary.ContainsKey("name"))
            {
                _IGridCellsDictionary["name"].Value = companyInfo.Name;
            }
            if (_IGridCellsDictionary.ContainsKey("9"))
            {
                _IGridCellsDictionary["9"].Value = MarketsInfoService.Instance.GetCategoryName(CompanySymbol);
            }



            if (_IGridCellsDictionary.ContainsKey("306"))
            {
                _IGridCellsDictionary["306"].TextAlign = iGContentAlignment.MiddleRight;
            }

        }

        /// <summary>
        /// Ignores an update without FULL_KEY or whose topic cannot be split. State is kept per
        /// topic in a GridRowInfo keyed by the second and third topic parts joined with "_",
        /// created on first sight. Price fields are stored only when present with a non-null
        /// OriginalValue, so a partial update keeps earlier values. Before SetColumns the cell map
        /// is empty, so updates then only accumulate state.
        /// </summary>
        public void SnapShotRecieved(ConcurrentDictionary<string, FieldInfo> update)
        {
            if (update.ContainsKey(MetaDataConstants.FULL_KEY) == false)
            {
                return;
            }

            string[] topicSplittedParts = StringSearchUtil.GetTopicSplittedParts(update[MetaDataConstants.FULL_KEY].FormattedValue);
            if (topicSplittedParts == null)
            {
                return;
            }

            GridRowInfo gridRowInfo = null;
            var compKey = string.Format("{0}_{1}", topicSplittedParts[1], topicSplittedParts[2]);
            if (!_InstantFieldsInfo.ContainsKey(compKey))
            {
                gridRowInfo = new GridRowInfo();
                gridRowInfo.Symbol = compKey;
                // Directions is created with argument 10 once per topic and then reused by every
                // later update for that topic.
                gridRowInfo.Directions = new LatestDirection<DirectionInfo>(10);
                _InstantFieldsInfo.Add(compKey, gridRowInfo);
            }
            else
            {
                gridRowInfo = _InstantFieldsInfo[compKey];
            }

            if (update.ContainsKey(InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_CHANGE_POINT) && update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_CHANGE_POINT].OriginalValue != null)
            {
                gridRowInfo.ChangePoint = update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_CHANGE_POINT];
            }

            if (update.ContainsKey(InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_CHANGE_PERCENT) && update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_CHANGE_PERCENT].OriginalValue != null)
            {
                gridRowInfo.ChangePercent = update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_CHANGE_PERCENT];
            }

            if (update.ContainsKey(InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_MIN) && update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_MIN].OriginalValue != null)
            {
                gridRowInfo.MinPrice = update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_MIN];
            }

            if (update.ContainsKey(InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_MAX) && update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_MAX].OriginalValue != null)
            {
                gridRowInfo.MaxPrice = update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_MAX];
            }

            if (update.ContainsKey(InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_LAST_PRICE) && update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_LAST_PRICE].OriginalValue != null)
            {
                gridRowInfo.LastPrice = update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_LAST_PRICE];
            }

            if (update.ContainsKey(InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_OPEN) && update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_OPEN].OriginalValue != null)
            {
                gridRowInfo.Open = update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_OPEN];
            }

            if (update.ContainsKey(InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_PCLOSE) && update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_PCLOSE].OriginalValue != null)
            {
                gridRowInfo.PClose = update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_PCLOSE];
            }




            // The signal cell changes only when both signal fields are present and the layout
            // contains that field. Value becomes the weight, 1 when IsSignalPositive is true and 0
            // otherwise. The record goes in AuxValue, and the AuxValue2 tag tells foreground
            // drawing to paint it. An empty display text leaves the cell's earlier contents in
            // place.
            if (update.ContainsKey(InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_KEY) &&
                update.ContainsKey(InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_VALUE) &&
                _IGridCellsDictionary.ContainsKey("2060_62_64_65_5"))
            {
                iGCell iCell = _IGridCellsDictionary["2060_62_64_65_5"];
                string signalValue = update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_VALUE].OriginalValue;
                string signalKey = update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_KEY].OriginalValue;
                if (!string.IsNullOrEmpty(signalValue) && !string.IsNullOrEmpty(signalKey))
                {
                    SignalScopeRecordInfo scopeItem = new SignalScopeRecordInfo();
                    scopeItem.SignalKey = signalKey;
                    scopeItem.SignalValue = signalValue;
                    scopeItem.SignalColor = TickerChartLive.Services.MarketScope.AvailableSignals.Instance.GetSignalColor(signalKey, signalValue);
                    scopeItem.SignalText = TickerChartLive.Services.MarketScope.AvailableSignals.Instance.GetSignalDisplayText(signalKey, signalValue);
                    scopeItem.SignalWeight = TickerChartLive.Services.MarketScope.AvailableSignals.Instance.IsSignalPositive(signalKey, signalValue) ? 1 : 0;

                    if (!string.IsNullOrEmpty(scopeItem.SignalText))
                    {
                        iCell.Value = scopeItem.SignalWeight;
                        iCell.AuxValue = scopeItem;
                        iCell.AuxValue2 = "CustomDrawText_Ellipse";
                    }
                }
            }

            // The action cell needs the key, value and date fields plus a cell in the layout.
            // Underscores in the value become line breaks, and the text takes the form "caption :
            // value", a line break, then the date. Color and weight are looked up by the
            // upper-cased key. If the caption, value or date is empty, the cell keeps its previous
            // contents.
            if (update.ContainsKey(InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_ACTION_KEY) &&
                update.ContainsKey(InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_ACTION_VALUE) &&
                update.ContainsKey(InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_ACTION_DATE) &&
                _IGridCellsDictionary.ContainsKey("1687"))
            {
                iGCell iCell = _IGridCellsDictionary["1687"];
                string signalKey = update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_ACTION_KEY].OriginalValue;
                string actionCaption = AvailableActions.Instance.GetActionCaption(signalKey);
                string signalValue = update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_ACTION_VALUE].OriginalValue?.Replace("_", "\r\n");
                string signalDate = update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_SIGNAL_ACTION_DATE].OriginalValue;

                if (!string.IsNullOrEmpty(actionCaption) && !string.IsNullOrEmpty(signalValue) && !string.IsNullOrEmpty(signalDate))
                {
                    clsActionsColor actionColor = new clsActionsColor();
                    SignalScopeRecordInfo signalItem = new SignalScopeRecordInfo();
                    signalItem.SignalKey = signalKey;
                    signalItem.SignalValue = signalValue;
                    signalItem.SignalDate = ConversionUtils.ParseDateTime(signalDate);
                    signalItem.SignalColor = actionColor.GetColor(signalKey.ToUpper());
                    signalItem.SignalWeight = actionColor.GetWeight(signalKey.ToUpper());
                    signalItem.SignalText = string.Format("{0} : {1}\r\n{2}", actionCaption, signalValue, signalDate);
                    iCell.Value = signalItem.SignalWeight;
                    iCell.AuxValue = signalItem;
                    iCell.AuxValue2 = "CustomDrawText_Rectangle";
                }
            }


            // Each update key is lower-cased before the map lookup, while map keys are stored
            // exactly as configured, so a configured key containing capitals is never matched
            // here. A field whose OriginalValue is null keeps its previous text.
            foreach (string colName in update.Keys)
            {
                string lowerColName = colName.ToLower();
                if (_IGridCellsDictionary.ContainsKey(lowerColName))
                {
                    iGCell iCell = _IGridCellsDictionary[lowerColName];
                    if (update[colName].OriginalValue == null)
                    {
                        continue;
                    }

                    iCell.Value = update[colName].FormattedValue;
                    // Direction arrows apply only to field "60", and only when the direction field
                    // arrives in the same update; otherwise the cell just gets its text.
                    if (update.ContainsKey(InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_DIRECTION) == false || update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_DIRECTION] == null)
                    {
                        continue;
                    }

                    if (lowerColName != "60")
                    {
                        continue;
                    }

                    // Maps the direction constant to a symbol appended to the topic's history. An
                    // unrecognised direction adds nothing and skips the image. The image index
                    // comes from ConversionUtils.ToInt applied to the latest symbol and is used as
                    // an index into both image lists.
                    switch (update[InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_DIRECTION].OriginalValue)
                    {
                        case MetaDataConstants.DIRECTION_HORIZONTAL:
                            gridRowInfo.Directions.Add(new DirectionInfo { Direction = "=" });
                            break;

                        case MetaDataConstants.DIRECTION_UPWARD:
                            gridRowInfo.Directions.Add(new DirectionInfo { Direction = "+" });
                            break;

                        case MetaDataConstants.DIRECTION_DOWNWARD:
                            gridRowInfo.Directions.Add(new DirectionInfo { Direction = "-" });
                            break;

                        default:
                            continue;
                    }

                    if (gridRowInfo.Directions.LastItemValue != null)
                    {
                        iCell.ImageIndex = ConversionUtils.ToInt(gridRowInfo.Directions.LastItemValue.Direction);
                    }

                }
            }
        }

        /// <summary>
        /// Makes the grid fill the control and reruns UpdateLayout, so the right-to-left position
        /// follows the new width.
        /// </summary>
        private void InstantDetailedQuoteCustomGridControl_SizeChanged(object sender, EventArgs e)
        {
            _CustomGrid.Size = new Size(this.Width, this.Height);
            UpdateLayout();
        }

        /// <summary>
        /// Every "%" is stripped from the cell text, and the parsed number is taken as a percentage
        /// of the cell width. Example: width 100 and "40%" give wUp 40 and wDown 60. Left to right,
        /// the up part is drawn at X with width 40 and the down part at X+40 with width 60. In
        /// Arabic, the down part is at X with width 60 and the up part at X+60, so the up part
        /// starts on the reading side. Height drops by one when horizontal gridlines are hidden.
        /// </summary>
        private void IGrid1_CustomDrawCellBackground(object sender, iGCustomDrawCellEventArgs e)
        {
            double cellValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(Strings.Replace(ConversionUtils.ToString(_CustomGrid.Cells[e.RowIndex, e.ColIndex].Value), "%", "", 1, -1, CompareMethod.Binary));
            int startX = e.Bounds.X;
            int startY = e.Bounds.Y;
            int wUp = (int)(e.Bounds.Width * cellValue / 100.0);
            int wDown = e.Bounds.Width - wUp;
            int height = e.Bounds.Height;
            int down = GlobalFlags.IsArabic ? (wDown) : (0);
            int up = GlobalFlags.IsArabic ? (0) : (wUp);

            if (_CustomGrid.ShowHorizontalGridlines == false)
            {
                height--;
            }

            using (SolidBrush upBrush = new SolidBrush(Main.CurrentTheme.Grid_LiquidityBar_BackColor_UpColor))
            {
                e.Graphics.FillRectangle(upBrush, startX + down, startY, wUp, height);
            }
            using (SolidBrush downBrush = new SolidBrush(Main.CurrentTheme.Grid_LiquidityBar_BackColor_DownColor))
            {
                e.Graphics.FillRectangle(downBrush, startX + up, startY, wDown, height);
            }
        }

        /// <summary>
        /// Runs for every cell as it paints. Even zero-based columns (captions) use the normal font
        /// and odd ones (values) the number font, and rows alternate two theme back colors. The
        /// later steps apply only to value cells of mapped fields whose AuxValue is not the string
        /// "chart", and only when row state exists under CompanySymbol.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            if (e.ColIndex % 2 == 0)
            {
                e.Font = Main.CurrentTheme.NormalFont.Font;
            }
            else
            {
                e.Font = Main.CurrentTheme.NormalNumberFont.Font;
            }

            iGCell iCell = _CustomGrid.Cells[e.RowIndex, e.ColIndex];
            e.BackColor = e.RowIndex % 2 != 0 ? Main.CurrentTheme.Grid_DefaultColumnBackColor2 : Main.CurrentTheme.Grid_DefaultColumnBackColor1;


            string idx = e.RowIndex + "_" + e.ColIndex;
            if (_CellSymbolsBeween.ContainsKey(idx) == false)
            {
                return;
            }

            string symbol = _CellSymbolsBeween[idx];

            if (iCell.AuxValue!=null && iCell.AuxValue is string && ConversionUtils.ToString(iCell.AuxValue) == "chart")
            {
                return;
            }

            if (_InstantFieldsInfo.ContainsKey(CompanySymbol) == false)
            {
                return;
            }

            Color ColorUp = Main.CurrentTheme.Grid_Price_Up_FontColor;
            Color ColorDown = Main.CurrentTheme.Grid_Price_Down_FontColor;

            GridRowInfo gridRowInfo = _InstantFieldsInfo[CompanySymbol];

            // Limit states tint the back color with the up or down color at alpha 50. Limit-down
            // is applied second, so it wins when both flags are set.
            e.BackColor = gridRowInfo.IsLimitUp ? Color.FromArgb(50, ColorUp.R, ColorUp.G, ColorUp.B) : e.BackColor;
            e.BackColor = gridRowInfo.IsLimitDown ? Color.FromArgb(50, ColorDown.R, ColorDown.G, ColorDown.B) : e.BackColor;
            // Null cells and cells showing "-" keep the default fore color.
            if (iCell.Value == null)
            {
                return;
            }

            if (ConversionUtils.ToString(iCell.Value) == "-")
            {
                return;
            }
            switch (symbol)
            {
                // Both change fields take their color from the sign of ChangePercent, not their
                // own text. A missing or zero ChangePercent gives the down color.
                case InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_CHANGE_POINT:
                case InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_CHANGE_PERCENT:
                    {
                        double changePercent = gridRowInfo.ChangePercent == null ? 0 : gridRowInfo.ChangePercent.DoubleValue;
                        e.ForeColor = changePercent > 0 ? ColorUp : ColorDown;
                    }
                    break;
                case InstantDetailedDataSource.INSTANT_DETAILED_QUOTE_FIELD_OPEN:
                    {
                        // A None open state leaves the fore color unchanged.
                        if (gridRowInfo.IsOpenValueUp == Common.AppUtils.ThreeStateBoolean.None)
                        {
                            break;
                        }

                        e.ForeColor = gridRowInfo.IsOpenValueUp == Common.AppUtils.ThreeStateBoolean.True ? ColorUp : ColorDown;
                    }

                    break;
                // These fields are colored by their own parsed value: above zero gets the up
                // color, and anything else gets the down color.
                case "56_73_2391_2371":
                case "1093":
                case "9_60_464_59":
                    {
                        string value = iCell.Value == null ? "0" : ConversionUtils.ToString(iCell.Value);
                        double doubleValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(value);
                        if (doubleValue > 0)
                        {
                            e.ForeColor = ColorUp;
                            break;
                        }
                        else
                        {
                            e.ForeColor = ColorDown;
                            break;
                        }
                    }
            }
        }

        /// <summary>
        /// Replaces the grid's image with the entry at the same index in _IGridImageList, which
        /// depends on FillIGridImageList keeping both sets in the same order.
        /// </summary>
        private void IGrid1_CellDrawnImage(object sender, iGCellDrawnImageEventArgs e)
        {
            e.DrawnImage = _IGridImageList[e.ImageIndex];
        }

        /// <summary>
        /// Draws only for cells tagged in SnapShotRecieved, and both tags draw the same way. A
        /// 15-pixel filled circle sits 5 pixels in from the left and is vertically centered; for
        /// example, height 21 puts its top at Y+3. SignalText is drawn in a rectangle starting 25
        /// pixels in. Both rectangles pass through DrawingUtils.rtl with the grid's right-to-left
        /// flag and the cell bounds. Exceptions are logged, so a failed AuxValue cast does not
        /// escape the paint event.
        /// </summary>
        private void IGrid1_CustomDrawCellForeground(object snder, iGCustomDrawCellEventArgs e)
        {
            try
            {
                SmoothingMode originalSmoothingMode = e.Graphics.SmoothingMode;
                iGCell iCell = _CustomGrid.Cells[e.RowIndex, e.ColIndex];
                StringFormat strFormat = StringFormatUtil.GetStringFormat(StringFormatType.None, StringAlignment.Near, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

                int ellipseLeft = 25;
                int ellipseDimension = 15;
                if (iCell.AuxValue2 != null)
                {
                    if ((string)iCell.AuxValue2 == "CustomDrawText_Ellipse")
                    {
                        SignalScopeRecordInfo scopeItem = (SignalScopeRecordInfo)iCell.AuxValue;
                        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                        Color signalColor = scopeItem.SignalColor;
                        Rectangle ellipseRectangle = new Rectangle(e.Bounds.X + 5, (int)(e.Bounds.Y + (e.Bounds.Height - ellipseDimension) / 2.0), ellipseDimension, ellipseDimension);
                        ellipseRectangle = DrawingUtils.rtl(_CustomGrid.RightToLeft == RightToLeft.Yes, ellipseRectangle, e.Bounds);
                        using (SolidBrush ellipseBrush = new SolidBrush(signalColor))
                        {
                            e.Graphics.FillEllipse(ellipseBrush, ellipseRectangle);
                        }

                        Rectangle textRectangle = new Rectangle(e.Bounds.X + ellipseLeft, e.Bounds.Y, e.Bounds.Width - ellipseLeft, e.Bounds.Height);
                        textRectangle = DrawingUtils.rtl(_CustomGrid.RightToLeft == RightToLeft.Yes, textRectangle, e.Bounds);
                        using (SolidBrush textBrush = new SolidBrush(Main.CurrentTheme.Grid_ForeColor))
                        {
                            TextUtils.DrawString(e.Graphics, scopeItem.SignalText,
                                Main.CurrentTheme.NormalFont.Font,
                                textBrush,
                                textRectangle,
                                strFormat);
                        }
                    }
                    if ((string)iCell.AuxValue2 == "CustomDrawText_Rectangle")
                    {
                        SignalScopeRecordInfo scopeItem = (SignalScopeRecordInfo)iCell.AuxValue;
                        e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                        Color signalColor = scopeItem.SignalColor;
                        Rectangle ellipseRectangle = new Rectangle(e.Bounds.X + 5, (int)(e.Bounds.Y + (e.Bounds.Height - ellipseDimension) / 2.0), ellipseDimension, ellipseDimension);
                        ellipseRectangle = DrawingUtils.rtl(_CustomGrid.RightToLeft == RightToLeft.Yes, ellipseRectangle, e.Bounds);
                        using (SolidBrush ellipseBrush = new SolidBrush(signalColor))
                        {
                            e.Graphics.FillEllipse(ellipseBrush, ellipseRectangle);
                        }

                        Rectangle textRectangle = new Rectangle(e.Bounds.X + ellipseLeft, e.Bounds.Y, e.Bounds.Width - ellipseLeft, e.Bounds.Height);
                        textRectangle = DrawingUtils.rtl(_CustomGrid.RightToLeft == RightToLeft.Yes, textRectangle, e.Bounds);
                        using (SolidBrush textBrush = new SolidBrush(Main.CurrentTheme.Grid_ForeColor))
                        {
                            TextUtils.DrawString(e.Graphics, scopeItem.SignalText,
                                Main.CurrentTheme.NormalFont.Font,
                                textBrush,
                                textRectangle,
                                strFormat);
                        }
                    }
                }
                e.Graphics.SmoothingMode = originalSmoothingMode;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Computes the grid height a caller needs before building the control. Row height is the
        /// largest of 21, ceil(1.05 × height of "-" in the number font), and the same measure for
        /// each resolved caption in the normal font. That height is multiplied by the same
        /// rowsNeeded formula as SetColumns. Example: the tallest text is 18, ceil(18.9) = 19, so
        /// 21 is used, and 3 rows give 63.
        /// </summary>
        public static int GetHeight()
        {
            int maxHeight;
            Size textSize = TextRenderer.MeasureText("-", Main.CurrentTheme.NormalNumberFont.Font);
            maxHeight = (int)Math.Ceiling(textSize.Height * 1.05);
            maxHeight = Math.Max(21, maxHeight);
            for (int i = 0; i < ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.VisibleColumns.Length; i++)
            {
                string columnKey = ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.VisibleColumns[i];
                AvailableColumnInfo ColumnInfo = AvailableColumnsService.Instance.GetColumnInfo(columnKey, true);
                if (ColumnInfo != null)
                {
                    textSize = TextRenderer.MeasureText(ColumnInfo.Caption, Main.CurrentTheme.NormalFont.Font);
                    int Height = (int)Math.Ceiling(textSize.Height * 1.05);
                    maxHeight = Math.Max(maxHeight, Height);
                }
            }

            int columnsNeeded = ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.NumberOfColumns * 2;
            int rowsNeeded = (int)Math.Ceiling(ApplicationStateService.Instance.ApplicationProperties.MarketWatchInstantDetailedQuote.VisibleColumns.Length / (double)(columnsNeeded / 2));
            return rowsNeeded * maxHeight;
        }

        /// <summary>
        /// Disposes only the designer container. The grid is a child control, which the base
        /// UserControl disposal handles.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs before InitDesigner and sets the control itself to font scaling, a transparent
        /// background and no border.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.BorderStyle = BorderStyle.None;
        }
        /// <summary>
        /// Per-topic state keyed by "part1_part2" from SnapShotRecieved. SetColumns does not clear
        /// it, and no entry is ever removed.
        /// </summary>
        private Dictionary<string, GridRowInfo> _InstantFieldsInfo;

        /// <summary>
        /// Maps a field key to its value cell. SetColumns rebuilds it, and SnapShotRecieved writes
        /// through it.
        /// </summary>
        private Dictionary<string, iGCell> _IGridCellsDictionary;

        /// <summary>
        /// Parallel to the grid's ImageList and read by index in IGrid1_CellDrawnImage.
        /// </summary>
        private List<Image> _IGridImageList;

        private string _CompanySymbol;

        /// <summary>
        /// Static, so it is shared by all instances and replaced by each constructor call.
        /// </summary>
        private static Dictionary<int, int> _columnsNeededWidth;

        private CustomGrid _CustomGrid;

        /// <summary>
        /// Maps a "row_n" position key, with n the 1-based caption column, to its field key. This
        /// equals the zero-based row and column of the value cell.
        /// </summary>
        private Dictionary<string, string> _CellSymbolsBeween;

        private System.ComponentModel.IContainer components;




    }
}
