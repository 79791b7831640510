/*
 * Shows a company's quote fields as caption and value pairs in a grid, with one or two pairs per
 * row. A small arrow label beneath the grid asks the owner, when clicked, to show or hide the
 * extra fields. Assigning Properties builds the columns and then the rows, and records two
 * lookups: field name to value cell, and caption cell position to field name. CompanyInfo fills
 * the symbol, name and category cells, while HandleQuoteMessage writes streamed values through the
 * same lookup and starts a fade highlight when a price field moves. Dynamic formatting paints
 * theme colors on every cell except those still fading, and the control's height follows the grid
 * rows plus the label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.Market;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.ToolTips;
using ObtaRia;
using TickerChartLive_Properties;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Highlight;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.TextTranslation;
using FieldUtils = Common.FormattingValuesUtilsForLive;

namespace TickerChartLive.Views.Controls.DetailedQuote
{
    /// <summary>
    /// Must receive Properties before any data, because the value-cell lookup stays empty until the
    /// rows are built.
    /// </summary>
    public class DetailedQuoteGridControl : UserControl
    {
        #region Delegate

        /// <summary>
        /// Receives the requested state, which is the negation of the current IsExtraFieldsShown;
        /// true asks for the extra fields to be shown.
        /// </summary>
        public delegate void DetailedFieldsChangedEventHandler(bool showDetailedColumns);

        #endregion

        #region Events

        /// <summary>
        /// Raised only by a click on the arrow label; with no subscriber the click does nothing.
        /// </summary>
        public event DetailedFieldsChangedEventHandler DetailedFieldsChanged;

        #endregion

        #region Members

        /// <summary>
        /// Supplies the number of pairs per row, the essential field list and whether extra fields
        /// are shown; every rebuild of the grid reads it.
        /// </summary>
        private clsDetailedQuoteProperties properties;
        /// <summary>
        /// Source for the symbol, name and category cells only; HandleQuoteMessage takes its symbol
        /// from each message instead.
        /// </summary>
        private CompanyRowInfo companyInfo;
        private Color screenFontLabelColor;
        private Color gridFontColor;
        private Color gridAlternatingRowsBackColor1;
        private Color gridAlternatingRowsBackColor2;
        /// <summary>
        /// Arrow drawn in the label: image_Down while extra fields are shown and image_Up
        /// otherwise, with image_Down's size used to place either one.
        /// </summary>
        private Image image_Up;
        private Image image_Down;
        /// <summary>
        /// Fill color of the label's rounded background, swapped between the idle and hover theme
        /// colors by the mouse handlers.
        /// </summary>
        private Color imageColor;

        // Views
        private Dictionary<string, iGCell> viewsDB;
        /// <summary>
        /// Maps "rowIndex,colIndex" of a caption cell to its field name so dynamic formatting can
        /// recognize a caption by position; the second pair of row 3 is stored as "3,2".
        /// </summary>
        private Dictionary<string, string> columnsDB;
        /// <summary>
        /// Fields whose numeric change starts an up or down highlight; the check uses the message
        /// key exactly as received, not lowercased.
        /// </summary>
        private HashSet<string> priceFields;

        // Controls
        private CustomGrid igridData;
        /// <summary>
        /// Arrow label centered under the grid; the control's height is set to end at its bottom.
        /// </summary>
        private CustomLabel txtFieldsShownOrHidden;

        private System.ComponentModel.IContainer components;

        #endregion

        #region Properties

        /// <summary>
        /// Columns are rebuilt before rows because the rows fill cells by column key. A rebuild
        /// clears every value, and CompanyInfo is not reapplied, so those cells stay blank until
        /// CompanyInfo is assigned again or quotes arrive. A null value throws when the column
        /// count is read.
        /// </summary>
        public clsDetailedQuoteProperties Properties
        {
            get { return this.properties; }
            set
            {
                this.properties = value;
                this.InitDetailedGridColumns();
                this.UpdateVisibleColumns();
            }
        }

        public CompanyRowInfo CompanyInfo
        {
            get { return this.companyInfo; }
            // Fills only those of the "c", "n" and "cp" cells that the current layout shows; all
            // other fields come from HandleQuoteMessage.
            set
            {
                this.companyInfo = value;
                this.UpdateData();
            }
        }

        /// <summary>
        /// Exposes the inner grid itself, so outside changes to its rows or columns bypass the two
        /// lookups kept here.
        /// </summary>
        public CustomGrid Grid
        {
            get { return this.igridData; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Theme colors and images are read once here, so a later theme switch does not reach them;
        /// only imageColor is read again, by the label's mouse handlers. The grid starts with no
        /// columns or rows until Properties is assigned.
        /// </summary>
        public DetailedQuoteGridControl()
        {
            // Used for fields colors
            this.screenFontLabelColor = ObtaRia.Main.CurrentTheme.DetailedQuote_ScreenFontLabelColor;
            this.gridFontColor = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnFontColor;
            this.gridAlternatingRowsBackColor1 = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1;
            this.gridAlternatingRowsBackColor2 = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor2;
            this.image_Up = ObtaRia.Main.CurrentTheme.Arrow_Up;
            this.image_Down = ObtaRia.Main.CurrentTheme.ArrowDown;
            this.imageColor = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            this.viewsDB = new Dictionary<string, iGCell>();
            this.columnsDB = new Dictionary<string, string>();
            this.priceFields = new HashSet<string>
            {
                "c",
                "ch",
                "cp",
                "low",
                "high",
                "op",
                "n"
            };
            InitializeComponent();
            this.InitDesinger();
            // Keeps the grid as wide as the control; the grid's own resize then shares out the
            // column widths again and recenters the label.
            this.SizeChanged += this.DetailedQuoteGridControl_SizeChanged;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the grid and label in code: a grid with no headers, scrollbars, selection or
        /// visible gridlines, and a 40 by 21 label placed under it. The handlers wired here keep
        /// the column widths equal, apply per-cell colors and move the label whenever the grid's
        /// size changes.
        /// </summary>
        private void InitDesinger()
        {
            this.igridData = new CustomGrid();
            this.txtFieldsShownOrHidden = new CustomLabel();

            ((System.ComponentModel.ISupportInitialize)(this.igridData)).BeginInit();
            this.SuspendLayout();
            this.igridData.BackColor = Color.Transparent;
            this.igridData.ForeColor = Main.CurrentTheme.Grid_DefaultColumnFontColor;
            // Starting size only; the width is reset on every control resize and the height
            // whenever the rows are rebuilt.
            this.igridData.Size = new Size(this.Width, 150);
            this.igridData.Location = new Point(0, 0);
            this.igridData.FollowGlobalSettings = false;
            this.igridData.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
            this.igridData.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
            this.igridData.GridLines.ExtendMode = EvteRio.Windows.iGridLib.iGGridLinesMode.None;
            this.igridData.Header.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
            this.igridData.Header.DrawSystem = false;
            this.igridData.HotTracking = false;
            this.igridData.LayoutObject.Flags = EvteRio.Windows.iGridLib.iGLayoutFlags.SplitCells |
                                                       EvteRio.Windows.iGridLib.iGLayoutFlags.DownFocus |
                                                       EvteRio.Windows.iGridLib.iGLayoutFlags.AlignImage;
            this.igridData.PageCapacity = 300;
            this.igridData.RowHeader.Visible = false;
            this.igridData.Header.Visible = false;
            this.igridData.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.None;
            this.igridData.ShowVerticalGridlines = true;
            this.igridData.VerticalGridlinesColor = Color.Empty;
            this.igridData.ShowHorizontalGridlines = true;
            this.igridData.HorizontalGridlinesColor = Color.Empty;
            this.igridData.Grid_Selection_BackColor = Color.Empty;
            this.igridData.Grid_Selection_ForeColor = Color.Empty;
            this.igridData.Grid_Selection_BorderColor = Color.Empty;
            this.igridData.ShowVLastColLine = false;
            // Both gridline switches were turned on above; these later assignments leave them off.
            this.igridData.ShowHorizontalGridlines = false;
            this.igridData.ShowHLastRowLine = false;
            this.igridData.ShowVerticalGridlines = false;
            
            this.igridData.NonResizableFont = true;

            this.igridData.Resize += CustomIGrid_Resize;
            this.igridData.CellDynamicFormatting += CustomIGrid_CellDynamicFormatting;
            this.igridData.SizeChanged += GridCompanyDetailed_SizeChanged;

            this.txtFieldsShownOrHidden.BackColor = Color.Transparent;

            this.txtFieldsShownOrHidden.Size = new Size(40, 21);
            this.txtFieldsShownOrHidden.Location = new Point(this.Width / 2 - this.txtFieldsShownOrHidden.Width / 2, this.igridData.Bottom);
            this.txtFieldsShownOrHidden.NonResizableFont = true;
            this.txtFieldsShownOrHidden.Paint += LblShownFields_Paint;
            this.txtFieldsShownOrHidden.MouseMove += LblShownFields_MouseMove;
            this.txtFieldsShownOrHidden.MouseLeave += LblShownFields_MouseLeave;
            this.txtFieldsShownOrHidden.Click += LblShownFields_Click;

            this.Controls.Add(this.igridData);
            this.Controls.Add(this.txtFieldsShownOrHidden);

            ((System.ComponentModel.ISupportInitialize)(this.igridData)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adds one caption column "cp{n}" and one value column "cp2{n}" for each pair, with n
        /// counting from 1. For two pairs the order is cp1, cp21, cp2, cp22 at indexes 0 to 3, so
        /// "cp2" is the second caption column, not a value column.
        /// </summary>
        private void InitDetailedGridColumns()
        {
            this.igridData.Cols.Clear();
            
            for (int i = 0; i < properties.NumberOfGridColumns; i++)
            {
                string columnKey = string.Format("{0}{1}", "cp", (i + 1));
                var mCol = this.igridData.AddDefaultColumn(columnKey, "", 120, false);
                mCol.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;

                var mCol2 = this.igridData.AddDefaultColumn(string.Format("{0}{1}", "cp2", (i + 1)), "", 120, true);
                mCol2.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            }
        }

        /// <summary>
        /// Rebuilds all rows from the essential fields, followed, when extra fields are shown, by
        /// every detailed-quote column with nonzero width that is not already listed. Fields fill
        /// the rows one at a time, or in pairs when two pairs per row are set: with five fields,
        /// rows 0, 1 and 2 hold fields 0 and 1, 2 and 3, and 4 alone. viewsDB maps each field to
        /// its value cell, and both lookups keep only a field's first entry.
        /// </summary>
        private void UpdateVisibleColumns()
        {
            try
            {
                this.viewsDB.Clear();
                this.columnsDB.Clear();
                this.igridData.Rows.Clear();

                // clone Properties.EssentialColumns to avoid exce Collection was modified; enumeration operation may not execute
                List<string> fieldsToDispaly = new List<string>(Properties.EssentialColumns);

                if (Properties.IsExtraFieldsShown)
                {
                    AvailableColumnInfo[] columns = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.DetailedQuote, AvailableColumnCategory.None);
                    foreach (AvailableColumnInfo column in columns)
                    {
                        // Zero-width columns are left out, and the essential fields keep their
                        // place ahead of the extras.
                        if (column.Width != 0 && !fieldsToDispaly.Contains(column.Name))
                        {
                            fieldsToDispaly.Add(column.Name);
                        }
                    }
                }



                // Only a count of exactly 2 gives paired rows; any other count puts one field per
                // row and hides every column past index 1.
                bool twoColumns = this.Properties.NumberOfGridColumns == 2;
                iGRow mRow = null;
                for (int i = 0; i < fieldsToDispaly.Count; i++)
                {
                    int columnIndex = 0;
                    if (twoColumns)
                    {
                        // Even positions start a new row in the first pair, and odd positions fill
                        // the second pair of the row just added, so mRow is never null below.
                        if (i % 2 == 0)
                        {
                            mRow = this.igridData.Rows.Add();
                            // The row key carries the index of the row's first field, giving
                            // "row_0", "row_2", "row_4" in paired mode; fade callbacks find their
                            // cells again by these keys.
                            mRow.Key = "row_" + ConversionUtils.ToString(i);
                            columnIndex = 1;
                        }
                        else
                        {
                            columnIndex = 2;
                        }
                    }
                    else
                    {
                        mRow = this.igridData.Rows.Add();
                        mRow.Key = "row_" + ConversionUtils.ToString(i);
                        columnIndex = 1;
                    }

                    mRow.Selectable = false;

                    string field = fieldsToDispaly[i];
                    AvailableColumnInfo columnInfo = AvailableColumnsService.Instance.GetColumnInfo(field, true);

                    // A field the column service does not know is dropped from EssentialColumns
                    // for good by assigning a shortened copy. The row or slot already added for it
                    // stays in the grid without a caption.
                    if (columnInfo == null)
                    {
                        List<string> tmp = new List<string>(this.Properties.EssentialColumns);
                        for (int j = 0; j < tmp.Count; j++)
                        {
                            if (tmp[j] == field)
                            {
                                tmp.RemoveAt(j);
                                this.Properties.EssentialColumns = tmp.ToArray();
                                break;
                            }
                        }
                        continue;
                    }

                    // The caption goes into "cp1" or "cp2" and an empty value into "cp21" or
                    // "cp22", matching columnIndex.
                    mRow.Cells["cp" + ConversionUtils.ToString(columnIndex)].Value = columnInfo.Caption;
                    mRow.Cells["cp2" + ConversionUtils.ToString(columnIndex)].Value = "";

                    if (!this.viewsDB.ContainsKey(field))
                        this.viewsDB.Add(field, mRow.Cells["cp2" + ConversionUtils.ToString(columnIndex)]);

                    // columnsDB is keyed by the caption cell's position: "3,0" for the first pair
                    // of row 3 and "3,2" for its second.
                    int rowIndex = mRow.Cells["cp" + ConversionUtils.ToString(columnIndex)].RowIndex;

                    string key = rowIndex + "," + ConversionUtils.ToString(mRow.Cells["cp" + ConversionUtils.ToString(columnIndex)].ColIndex);
                    if (!this.columnsDB.ContainsKey(key))
                        this.columnsDB.Add(key, field);
                }

                if (twoColumns)
                {
                    foreach (iGCol col in this.igridData.Cols)
                    {
                        col.Visible = true;
                    }
                }
                else
                {
                    // Hides the second caption/value pair (indexes 2 and 3) and leaves indexes 0
                    // and 1 visible.
                    foreach (iGCol item in this.igridData.Cols)
                    {
                        if (item.Index > 1)
                        {
                            item.Visible = false;
                        }
                    }
                }
            }
            finally
            {
                //all the rows are with fixed height
                this.igridData.Height = this.igridData.Rows.Count * this.igridData.DefaultRow.Height;

                // The height is set even if the rebuild throws; 7 rows of 20 pixels give 140. The
                // handlers are called directly because their events do not fire when the size
                // comes out unchanged. Together they share out the column widths, recenter the
                // label and resize the control.
                this.CustomIGrid_Resize(null, null);
                this.GridCompanyDetailed_SizeChanged(null, null);
            }
        }

        /// <summary>
        /// Writes company details into the "c", "n" and "cp" cells when the layout has them; "c"
        /// gets the symbol without abbreviation, and "cp" gets the market category name looked up
        /// by symbol rather than a quote value.
        /// </summary>
        private void UpdateData()
        {
            if (this.viewsDB.ContainsKey("c"))
                this.viewsDB["c"].Value = this.CompanyInfo.SymbolWithoutAbrv;

            if (this.viewsDB.ContainsKey("n"))
                this.viewsDB["n"].Value = this.CompanyInfo.Name;


            if (this.viewsDB.ContainsKey("cp"))
                this.viewsDB["cp"].Value = MarketsInfoService.Instance.GetCategoryName(this.CompanyInfo.Symbol);
        }

        /// <summary>
        /// For each changed field that has a value cell, reads the cell's displayed text as the old
        /// number before overwriting it with the formatted new value. Keys are lowercased to find
        /// the cell, so fields must be stored in lowercase to receive updates.
        /// </summary>
        public void HandleQuoteMessage(QuoteMessage update)
        {
            // A message flagged as historical through "prevclosedayhistorical" still updates cells
            // but never highlights them.
            bool isHistoricalQuote = false;
            FieldInfo prevClosedDayHistorical;
            if (update.ChangedData.TryGetValue("prevclosedayhistorical", out prevClosedDayHistorical))
            {
                isHistoricalQuote = prevClosedDayHistorical.BooleanValue;
            }

            string symbol = update.CompanyInfo.Symbol;
            foreach (string field in update.ChangedData.Keys)
            {
                string fieldInLowerCase = field.ToLower();
                if (viewsDB.ContainsKey(fieldInLowerCase))
                {
                    string newValue = update.ChangedData[field].FormattedValue;

                    iGCell mCell = this.viewsDB[fieldInLowerCase];
                    // The old value is parsed from the formatted text already shown, not from a
                    // stored number.
                    double oldValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(ConversionUtils.ToString(mCell.Value));
                    // A field that is not a double compares as 0.
                    double localValue = update.ChangedData[field].Type == FieldType.Double
                                            ? update.ChangedData[field].DoubleValue
                                            : 0;

                    // Market cap is shown in millions, so a raw 2,500,000,000 becomes 2500 before
                    // FormatField; an empty or "--" value skips the division.
                    if (field == "mc" && !string.IsNullOrEmpty(newValue) && newValue != "--" && update.ChangedData[field].Type == FieldType.Double)
                    {
                        double mcValue = update.ChangedData[field].DoubleValue / 1000000;
                        localValue = mcValue;
                        newValue = FieldUtils.Instance.FormatField(field, ConversionUtils.ToString(mcValue), symbol);
                    }

                    mCell.Value = newValue;

                    // A highlight starts only for a live quote of a price field whose number
                    // changed; a cell showing 10.5 that receives 10.75 fades in the up colors, and
                    // one that receives 10.25 fades in the down colors.
                    if (isHistoricalQuote == false && this.priceFields.Contains(field) && oldValue != localValue)
                    {
                        bool isPriceUp = localValue > oldValue;

                        UpdatePriceHighlightColor(mCell, isPriceUp);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when grid highlighting is switched off. Otherwise it paints the cell at
        /// once in the up or down colors, then registers it with HighlightService under this grid's
        /// hash code as the id, with OnFinishFadeCell as the callback that ends the fade.
        /// </summary>
        private void UpdatePriceHighlightColor(iGCell cell, bool isUp)
        {
            if (!ApplicationStateService.Instance.ApplicationProperties.GridColors.IsHighlightEnabled)
            {
                return;
            }

            Color backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_BackColor;
            Color foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_FontColor;

            if (!isUp)
            {
                backColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_BackColor;
                foreColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_FontColor;
            }

            this.OnFadeCell(cell.RowKey, cell.ColKey, backColor, foreColor);
            HighlightService.GetInstance.Highlight(ConversionUtils.ToString(this.igridData.GetHashCode()), cell.RowKey, cell.ColKey, this.OnFinishFadeCell);
        }

        private void OnFadeCell(string rowKey, string colKey, Color backColor, Color foreColor)
        {
            // Looks the cell up again by its row and column keys, so it works from the keys stored
            // in a highlight.
            iGCell mCell = this.igridData.Cells[rowKey, colKey];
            // This marker, and "StopFadeCell" set in OnFinishFadeCell, are the only AuxValue
            // strings checked here. Only "FadeCell" makes dynamic formatting leave the cell
            // alone.
            mCell.AuxValue = "FadeCell";
            mCell.BackColor = backColor;
            mCell.ForeColor = foreColor;
        }

        /// <summary>
        /// Called back by HighlightService with the finished highlights. Cells whose row or column
        /// key no longer exists after a rebuild are skipped; the others get "StopFadeCell", after
        /// which dynamic formatting paints theme colors on them again.
        /// </summary>
        public void OnFinishFadeCell(List<HighlightInfo> highlights)
        {
            foreach (HighlightInfo highlightInfo in highlights)
            {
                if (this.igridData.Rows.KeyExists(highlightInfo.RowKey)
                    && this.igridData.Cols.KeyExists(highlightInfo.ColKey))
                {
                    this.igridData.Cells[highlightInfo.RowKey, highlightInfo.ColKey].AuxValue = "StopFadeCell";
                }
            }
        }

        /// <summary>
        /// Returns the names of all fields that have a value cell plus nine fixed names; a name
        /// found in both appears once in the set.
        /// </summary>
        public HashSet<string> GetCompanyCurrentColumns()
        {
            HashSet<string> result = new HashSet<string>(viewsDB.Keys)
                                         {
                                             "addition_datetime",
                                             "delete_datetime",
                                             "symbol",
                                             "market_id",
                                             "nativecurrencykey",
                                             "cat",
                                             "st",
                                             "subcat",
                                             "cl"
                                         };
            return result;
        }
        
        /// <summary>
        /// Clears every cell in a value column ("cp2" plus n). Captions set elsewhere are
        /// not restored here.
        /// </summary>
        public void ResetData()
        {
            foreach (iGCell cell in this.igridData.Cells)
            {
                // "cp2" matches the prefix but is the second caption column, so it is excluded.
                if (cell.ColKey.StartsWith("cp2") && cell.ColKey != "cp2")
                    cell.Value = "";
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Splits the grid width evenly over all columns, hidden ones included, using integer
        /// division: 400 pixels over 4 columns gives 100 each, while 401 leaves one pixel unused.
        /// The early return with no columns also avoids dividing by zero.
        /// </summary>
        private void CustomIGrid_Resize(object sender, EventArgs e)
        {
            if (this.igridData.Cols.Count < 1) return;

            int totalWidth = this.igridData.Width / this.igridData.Cols.Count;
            foreach (iGCol item in this.igridData.Cols)
            {
                item.Width = totalWidth;
            }
        }

        /// <summary>
        /// Gives every cell the default font color and alternating row backgrounds unless it is
        /// still fading. In paired mode the captions (indexes 0 and 2) take the label color and the
        /// values (1 and 3) take the grid font color. Otherwise index 0 takes the grid font color
        /// and index 1 the label color, and hidden columns past index 1 keep the defaults.
        /// </summary>
        private void CustomIGrid_CellDynamicFormatting(object sender, EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventArgs e)
        {
            iGCell curCell = this.igridData.Cells[e.RowIndex, e.ColIndex];
            if (curCell.AuxValue != null && curCell.AuxValue is string && ((string)curCell.AuxValue) == "FadeCell") return;

            e.ForeColor = this.gridFontColor;
            e.BackColor = e.RowIndex % 2 == 0 ? this.gridAlternatingRowsBackColor1 : this.gridAlternatingRowsBackColor2;

            if (this.Properties != null)
            {
                if (this.Properties.NumberOfGridColumns == 2)
                {
                    e.ForeColor = e.ColIndex == 1 || e.ColIndex == 3 ? this.gridFontColor : this.screenFontLabelColor;
                }
                else
                {
                    if (e.ColIndex > 1)
                    {
                        return;
                    }
                    e.ForeColor = e.ColIndex == 1 ? this.screenFontLabelColor : this.gridFontColor;
                }

                //if value is null then return
                if (curCell.Value == null) return;
                if (ConversionUtils.ToString(curCell.Value) == "--") return;

                // Only caption cells are keys in columnsDB, so the field-based colors below apply
                // to captions alone, and only when the cell text is neither null nor "--".
                string tmpKey = e.RowIndex + "," + ConversionUtils.ToString(e.ColIndex);


                if (!this.columnsDB.ContainsKey(tmpKey)) return;
                string columnKey = this.columnsDB[tmpKey];

                // Captions of "n", "cp2" and "c" take the price-up color, and captions of "low",
                // "high" and "ch" the price-down color; all other fields keep the colors chosen
                // above.
                switch (columnKey)
                {
                    case "n":
                    case "cp2":
                    case "c":
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                        break;

                    case "low":
                    case "high":
                    case "ch":
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                        break;
                }
            }
        }

        private void DetailedQuoteGridControl_SizeChanged(object sender, EventArgs e)
        {
            this.igridData.Width = this.Width;
        }

        /// <summary>
        /// Recenters the label under the grid and makes the control end at the label's bottom, so
        /// the control grows and shrinks with the number of rows.
        /// </summary>
        private void GridCompanyDetailed_SizeChanged(object sender, EventArgs e)
        {
            this.txtFieldsShownOrHidden.Location = new Point(this.igridData.Width / 2 - this.txtFieldsShownOrHidden.Width / 2, this.igridData.Bottom);
            this.Height = this.txtFieldsShownOrHidden.Bottom;
        }

        /// <summary>
        /// Paints the label's background and arrow by filling a rounded shape over the clip
        /// rectangle in imageColor, centering the arrow and mirroring it with DrawingUtils.rtl when
        /// Arabic is active. Nothing is drawn until Properties is set. Errors are logged rather
        /// than thrown, and the caller's smoothing mode is restored in finally.
        /// </summary>
        private void LblShownFields_Paint(object sender, PaintEventArgs e)
        {
            SmoothingMode oldSmoothingMode = e.Graphics.SmoothingMode;
            try
            {
                if (this.Properties == null) return;
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                //draw the circle behind on mouse over or mouse leave
                using (GraphicsPath mPath = Common.DrawingUtils.RoundedRectangle(System.Drawing.Rectangle.Round(e.ClipRectangle), 5, 2))
                {
                    using (SolidBrush mBrush = new SolidBrush(this.imageColor))
                    {
                        e.Graphics.FillPath(mBrush, mPath);
                    }
                }

                // Places either image using image_Down's size, one pixel below the vertical
                // center.
                Rectangle rect = new Rectangle(e.ClipRectangle.Width / 2 - this.image_Down.Width / 2, e.ClipRectangle.Y + e.ClipRectangle.Height / 2 - this.image_Down.Height / 2 + 1, this.image_Down.Width, this.image_Down.Height);
                rect = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic, rect, e.ClipRectangle);

                Image img = this.Properties.IsExtraFieldsShown ? this.image_Down : this.image_Up;
                e.Graphics.DrawImage(img, rect);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                e.Graphics.SmoothingMode = oldSmoothingMode;
            }
        }

        /// <summary>
        /// Restores the idle fill, hides the tooltip, resets the cursor and repaints.
        /// </summary>
        private void LblShownFields_MouseLeave(object sender, EventArgs e)
        {
            this.imageColor = Main.CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;

            ToolTipService.Instance.Hide(ToolTipType.CustomText);
            this.Cursor = Cursors.Default;
            this.Invalidate();
        }

        private void LblShownFields_MouseMove(object sender, MouseEventArgs e)
        {
            this.imageColor = Main.CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            // Runs on every mouse move over the label; the tooltip text follows the current state,
            // and the tooltip is centered 5 pixels below the control.
            CustomTextToolTip.Instance.ToolTipText = this.Properties.IsExtraFieldsShown == false ? TcTextTranslation.ArabizingFormText("clsquotes_coll_MouseOverSLabel1", 1) : TcTextTranslation.ArabizingFormText("clsquotes_coll_MouseOverSLabel2", 24);
            ToolTipService.Instance.Show(CustomTextToolTip.Instance, this, this.PointToScreen(new Point(this.ClientRectangle.X + this.ClientRectangle.Width / 2 - CustomTextToolTip.Instance.Width / 2, this.ClientRectangle.Bottom + 5)));
            this.Cursor = Cursors.Hand;
            this.Invalidate();
        }

        private void LblShownFields_Click(object sender, EventArgs e)
        {
            // The handler is copied to a local first, so a subscriber removed between the check
            // and the call cannot cause a null call. The control does not change
            // IsExtraFieldsShown itself; rows change only when Properties is assigned again.
            DetailedFieldsChangedEventHandler detailedFieldsChangedEvent = this.DetailedFieldsChanged;
            if (detailedFieldsChangedEvent != null)
            {
                detailedFieldsChangedEvent(!this.Properties.IsExtraFieldsShown);
            }
        }

        #endregion

        #region Dispose Pattern

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the grid and label sit in Controls,
            // which the base class disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
