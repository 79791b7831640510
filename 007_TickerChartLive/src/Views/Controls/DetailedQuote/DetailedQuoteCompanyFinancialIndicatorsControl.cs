/*
 * Shows a titled two-column grid of financial indicators for a quote, with one caption and one
 * live value per row, and a small toggle button underneath that asks the owner to show more or
 * fewer rows. Assigning Properties builds the columns and rows and registers each value cell under
 * its field id. HandleQuoteMessage then writes incoming field values into those cells, scales
 * market cap, and flashes changed cells through HighlightService. A flashed cell carries a marker
 * that keeps the dynamic formatting from painting theme colors over it until the highlight
 * callback clears the marker. Layout is recomputed on resize and mirrored for Arabic.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;
using Timer = System.Windows.Forms.Timer;
using System.Linq;
using ObtaRia;
using FenvoVo.CustomControls;
using FenvoVo.ToolTips;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using TickerChartLive.Services;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive_Properties;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Highlight;

namespace TickerChartLive.Views.Controls.DetailedQuote
{
    /// <summary>
    /// Properties must be assigned before quote updates have any effect, because the field-to-cell
    /// map stays empty until UpdateVisibleColumns fills it.
    /// </summary>
    public class DetailedQuoteCompanyFinancialIndicatorsControl : UserControl
    {
        /// <summary>
        /// Carries the requested extra-fields state: true asks for the full indicator list, false
        /// for only the first four.
        /// </summary>
        public delegate void FinancialIndicatorsFieldsChangedEventHandler(bool showDetailedColumns);

        #region Events

        /// <summary>
        /// Raised when the open-details icon is clicked; the icon is visible only when the
        /// constructor enabled the option.
        /// </summary>
        public delegate void OpenDetailsRequestedEventHandler();
        public event OpenDetailsRequestedEventHandler OpenDetailedOwnerRequested;

        public event FinancialIndicatorsFieldsChangedEventHandler FinancialIndicatorsChanged;

        #endregion

        #region members

        /// <summary>
        /// Holds the display settings; its IsFinancialIndicatorsExtraFieldsShown flag decides how
        /// many rows are built and which arrow the toggle draws.
        /// </summary>
        clsDetailedQuoteProperties mProperties;

        /// <summary>
        /// Theme colors read once in the constructor; the dynamic formatting handler uses the first
        /// for the caption column and the others for the value column and the alternating row
        /// backgrounds.
        /// </summary>
        Color mLblFontsFg;
        Color mLblCategoryFg;
        Color mLblCategoryBg_Odd;
        Color mLblCategoryBg_Even;

        /// <summary>
        /// Arrow images for the toggle: down while extra fields are hidden, up while they are
        /// shown.
        /// </summary>
        Image mImgUp;
        Image mImgDown;

        /// <summary>
        /// Background of the toggle button; the mouse handlers swap it between the idle and hover
        /// theme colors, and the paint handler fills with it.
        /// </summary>
        Color mbgColorForShowingFiltersButton;
        /// <summary>
        /// Maps a quote field id to the value cell of its row; it is rebuilt on each
        /// UpdateVisibleColumns and used by HandleQuoteMessage to find where a field goes.
        /// </summary>
        Dictionary<String, iGCell> dictionaryCellsToUpdate;
        /// <summary>
        /// Maps a 'rowIndex,colIndex' text key to the field id shown in that cell, the reverse of
        /// dictionaryCellsToUpdate.
        /// </summary>
        Dictionary<String, String> dictionaryCellsIDs;

        /// <summary>
        /// Set once by the constructor; when false the open-details icon stays hidden and the hover
        /// handlers do nothing.
        /// </summary>
        bool mOpenOwnerScreenOptionEnabled;
        CustomLabel lblFinancialIndicators;
        FenvoVo.CustomControls.CustomGridControl.CustomGrid gridFinancialIndicatorss;
        CustomLabel lblShownFields;
        PictureBox picOpenDetailedContentOwner;
        /// <summary>
        /// True while the pointer is over the title, icon or grid and the icon image is shown; it
        /// lets the hover handlers act only on entry and exit rather than on every move.
        /// </summary>
        bool mShowOwnerScreenRegionHighLighted = false;

        private System.ComponentModel.IContainer components;
        #endregion

        public clsDetailedQuoteProperties Properties
        {
            get { return mProperties; }
            // Setting this clears and rebuilds both columns and rows, so any values already shown
            // are lost until the next quote update fills them again.
            set
            {
                mProperties = value;
                InitGridColumns();
                UpdateVisibleColumns();
            }
        }

        #region Init

        /// <summary>
        /// Theme colors and images are read once here and not re-read later, except the toggle
        /// background, which the mouse handlers refresh; the SizeChanged handler is attached last.
        /// </summary>
        public DetailedQuoteCompanyFinancialIndicatorsControl(bool showOpeningOwnerScreenOption)
        {
            mOpenOwnerScreenOptionEnabled = showOpeningOwnerScreenOption;
            dictionaryCellsToUpdate = new Dictionary<String, iGCell>();
            dictionaryCellsIDs = new Dictionary<String, String>();
            mLblFontsFg = ObtaRia.Main.CurrentTheme.DetailedQuote_ScreenFontLabelColor;
            mLblCategoryFg = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnFontColor;
            mLblCategoryBg_Odd = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1;
            mLblCategoryBg_Even = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor2;
            mImgUp = ObtaRia.Main.CurrentTheme.Arrow_Up;
            mImgDown = ObtaRia.Main.CurrentTheme.ArrowDown;
            mbgColorForShowingFiltersButton = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            InitializeComponent();
            InitDesigner();
            UpdateLayout();
            SizeChanged += DetailedQuoteCompanyFinancialIndicatorsControl_SizeChanged;
        }

        /// <summary>
        /// Creates the title, open-details icon, grid and toggle and stacks them top to bottom: the
        /// title at y 10, the grid right under it, and the toggle centered under the grid.
        /// </summary>
        void InitDesigner()
        {
            lblFinancialIndicators = new CustomLabel();

            picOpenDetailedContentOwner = new PictureBox();

            gridFinancialIndicatorss = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();

            lblShownFields = new CustomLabel();

            ((System.ComponentModel.ISupportInitialize)(this.gridFinancialIndicatorss)).BeginInit();
            this.SuspendLayout();

            lblFinancialIndicators.BackColor = System.Drawing.Color.Transparent;
            lblFinancialIndicators.Location = new System.Drawing.Point(0, 10);
            lblFinancialIndicators.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
            // Title width depends on language, 200 for Arabic and 280 otherwise; the icon is
            // placed 5 pixels to its right.
            lblFinancialIndicators.Size = new System.Drawing.Size((Common.GlobalFlags.IsArabic ? 200 : 280), 21);
            lblFinancialIndicators.Text = TcTextTranslation.ArabizingFormText("Financial Indicators", 102);
            lblFinancialIndicators.MouseMove += LblFinancialIndicators_MouseMove;
            lblFinancialIndicators.MouseLeave += LblFinancialIndicators_MouseLeave;

            picOpenDetailedContentOwner.BackColor = System.Drawing.Color.Transparent;
            picOpenDetailedContentOwner.Location = new System.Drawing.Point(lblFinancialIndicators.Right + 5, lblFinancialIndicators.Top + 2);
            picOpenDetailedContentOwner.Size = ObtaRia.Main.CurrentTheme.OpenAnnouncementLink.Size;
            picOpenDetailedContentOwner.MouseMove += PicOpenDetailedContentOwner_MouseMove;
            picOpenDetailedContentOwner.MouseLeave += PicOpenDetailedContentOwner_MouseLeave;
            picOpenDetailedContentOwner.Click += PicOpenDetailedContentOwner_Click;
            picOpenDetailedContentOwner.Visible = mOpenOwnerScreenOptionEnabled;

            gridFinancialIndicatorss.BackColor = System.Drawing.Color.Transparent;
            gridFinancialIndicatorss.Size = new System.Drawing.Size(this.Width, 350);
            gridFinancialIndicatorss.Location = new System.Drawing.Point(0, lblFinancialIndicators.Bottom);
            gridFinancialIndicatorss.Header.Height = 19;
            gridFinancialIndicatorss.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hidden;
            gridFinancialIndicatorss.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hidden;
            gridFinancialIndicatorss.Header.DrawSystem = false;
            gridFinancialIndicatorss.HotTracking = false;
            // Auto-width layout lets AutoWidth and DoResize set the column widths, and cells grow
            // in height to fit their text.
            gridFinancialIndicatorss.LayoutObject.Flags = EvteRio.Windows.iGridLib.iGLayoutFlags.DefaultColAutoWidths | EvteRio.Windows.iGridLib.iGLayoutFlags.CellAutoHeighting | EvteRio.Windows.iGridLib.iGLayoutFlags.ShrinkRightColSize | EvteRio.Windows.iGridLib.iGLayoutFlags.ShrinkColSizeToRest;
            gridFinancialIndicatorss.PageCapacity = 300;
            gridFinancialIndicatorss.RowHeader.Visible = false;
            gridFinancialIndicatorss.Header.Visible = false;
            gridFinancialIndicatorss.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.None;
            gridFinancialIndicatorss.ShowVerticalGridlines = true;
            gridFinancialIndicatorss.VerticalGridlinesColor = Color.Empty;
            gridFinancialIndicatorss.ShowHorizontalGridlines = true;
            gridFinancialIndicatorss.HorizontalGridlinesColor = Color.Empty;
            gridFinancialIndicatorss.Grid_Selection_BackColor = Color.Empty;
            gridFinancialIndicatorss.Grid_Selection_ForeColor = Color.Empty;
            gridFinancialIndicatorss.Grid_Selection_BorderColor = Color.Empty;
            gridFinancialIndicatorss.FollowGlobalSettings = false;
            gridFinancialIndicatorss.ShowVLastColLine = false;
            gridFinancialIndicatorss.ShowHorizontalGridlines = false;
            gridFinancialIndicatorss.ShowHLastRowLine = false;
            gridFinancialIndicatorss.ShowVerticalGridlines = false;
            gridFinancialIndicatorss.NonResizableFont = true;
            // Resize reapplies the 1:2 column split, and dynamic formatting supplies per-cell
            // colors at paint time.
            gridFinancialIndicatorss.Resize += CustomIGrid_Resize;
            gridFinancialIndicatorss.CellDynamicFormatting += CustomIGrid_CellDynamicFormatting;
            gridFinancialIndicatorss.MouseMove += GridFinancialIndicatorss_MouseMove;
            gridFinancialIndicatorss.MouseLeave += GridFinancialIndicatorss_MouseLeave;

            lblShownFields.BackColor = Color.Transparent;
            lblShownFields.Size = new Size(40, 21);
            // Centered horizontally on the control width and placed directly under the grid.
            lblShownFields.Location = new Point((this.Width / 2) - (lblShownFields.Width / 2), gridFinancialIndicatorss.Bottom);
            lblShownFields.NonResizableFont = true;
            lblShownFields.Paint += LblShownFields_Paint;
            lblShownFields.MouseMove += LblShownFields_MouseMove;
            lblShownFields.MouseLeave += LblShownFields_MouseLeave;
            lblShownFields.Click += LblShownFields_Click;

            this.Controls.Add(this.lblFinancialIndicators);
            this.Controls.Add(this.picOpenDetailedContentOwner);
            this.Controls.Add(this.gridFinancialIndicatorss);
            this.Controls.Add(lblShownFields);

            ((System.ComponentModel.ISupportInitialize)(this.gridFinancialIndicatorss)).EndInit();

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds exactly two columns: Col1 for captions, left aligned, and Col2 for values, right
        /// aligned. Cells are addressed by these keys in UpdateVisibleColumns, DoResize and
        /// ResetData, so those methods depend on the names.
        /// </summary>
        void InitGridColumns()
        {
            this.gridFinancialIndicatorss.Cols.Clear();

            String colName1 = "Col1";
            iGCol colInfoCore = this.gridFinancialIndicatorss.AddDefaultColumn(colName1, "", 120, false, false, false);
            colInfoCore.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;

            String colName2 = "Col2";
            iGCol colInfoAdv = this.gridFinancialIndicatorss.AddDefaultColumn(colName2, "", 120, true, false, false);
            colInfoAdv.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Acts only in Arabic mode: it switches to right-to-left and mirrors each child's X so its
        /// distance from the right edge equals its former distance from the left. For example, at
        /// width 400 a title at X 0 with width 200 moves to X 200. Because it mirrors the current
        /// positions, the SizeChanged handler resets every Left first so each call starts from the
        /// left-to-right layout.
        /// </summary>
        void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;
            this.RightToLeft = RightToLeft.Yes;
            foreach (Control ctrl in this.Controls)
                ctrl.Location = new Point(this.Width - ctrl.Size.Width - ctrl.Location.X, ctrl.Location.Y);
        }

        /// <summary>
        /// Splits the grid width into Cols.Count + 1 equal shares, giving Col1 one share and every
        /// other column two. For example, width 300 with two columns gives a share of 100, so Col1
        /// is 100 and Col2 is 200. Does nothing before the columns exist.
        /// </summary>
        void DoResize()
        {
            if (gridFinancialIndicatorss.Cols.Count == 0)
                return;
            int sizex = gridFinancialIndicatorss.Width / (gridFinancialIndicatorss.Cols.Count + 1);
            foreach (iGCol c in gridFinancialIndicatorss.Cols)
                c.Width = (c.Key == "Col1" ? sizex : sizex * 2);
        }
        #endregion

        /// <summary>
        /// The quote field whose value marks an update that changes nothing.
        /// </summary>
        private static class _NoUpdate
        {
            public const string Name = "NoUpdate";
        }

        #region Handle Update

        /// <summary>
        /// Writes each changed field that has a registered cell, then flashes the cell up or down
        /// when its numeric value moved. A NoUpdate flag in the same message still lets values be
        /// written but suppresses the flash. Column widths are refit in the finally block only if
        /// at least one field matched, and they are refit even if an exception stops the loop
        /// partway.
        /// </summary>
        public void HandleQuoteMessage(TickerChartLive.Services.Quotes.QuoteMessage update)
        {
            bool autoAdjustCfb = false;
            bool isNoUpdate = false;
            FieldInfo fieldInfo;
            if (update.ChangedData.TryGetValue(_NoUpdate.Name, out fieldInfo))
                isNoUpdate = fieldInfo.BooleanValue;
            try
            {
                String symb = update.CompanyInfo.Symbol;
                foreach (String key in update.ChangedData.Keys)
                {
                    // The incoming key is used as it arrives for the lookup, so a field is only
                    // found if it was registered in dictionaryCellsToUpdate under the same
                    // text.
                    String fieldKey = key;
                    if (dictionaryCellsToUpdate.ContainsKey(fieldKey))
                    {
                        // Records that a cell changed so the finally block refits the columns.
                        if (!autoAdjustCfb)
                            autoAdjustCfb = true;
                        iGCell targetCell = dictionaryCellsToUpdate[fieldKey];
                        // Fields with an empty raw value leave the cell's current text as it is.
                        if (!String.IsNullOrEmpty(update.ChangedData[key].OriginalValue))
                        {
                            String newValue = update.ChangedData[key].FormattedValue;
                            // Market cap that arrives as a Double is shown in millions: a
                            // DoubleValue of 2,500,000,000 becomes 2500, which is then formatted
                            // again for the symbol.
                            if (key == "MARKET_CAP" && !String.IsNullOrEmpty(newValue) && newValue != "N/A" && update.ChangedData[key].Type == TickerChartLive.Services.DataStreaming.FieldType.Double)
                            {
                                double newValueNumber = update.ChangedData[key].DoubleValue / 1000000;
                                newValue = global::Common.FormattingValuesUtilsForLive.Instance.FormatField(key, Common.ConversionUtils.ToString(newValueNumber), symb);
                            }
                            // The previous value is recovered by parsing the cell's shown text, so
                            // the comparison below uses whatever that text parses to.
                            double oldValueNumber = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(Common.ConversionUtils.ToString(targetCell.Value));
                            // Non-Double fields count as 0.0 here. Market cap is scaled to
                            // millions here as well, so both sides of the comparison use the same
                            // unit; for example, old text parsing to 2400 and a new value of 2500
                            // give isUp true.
                            double newValueNumber2 = (update.ChangedData[key].Type == TickerChartLive.Services.DataStreaming.FieldType.Double ? update.ChangedData[key].DoubleValue : 0.0);
                            if (key == "MARKET_CAP")
                                newValueNumber2 = newValueNumber2 / 1000000;
                            // oldValueNumber was already taken above, so writing the cell first
                            // does not affect the comparison.
                            targetCell.Value = newValue;
                            if (!isNoUpdate && oldValueNumber != newValueNumber2)
                            {
                                bool isUp = (newValueNumber2 > oldValueNumber);
                                UpdatePriceHighlightColor(targetCell, isUp);
                            }
                        }
                    }
                }
            }
            finally
            {
                if (autoAdjustCfb)
                {
                    // AutoWidth fits the columns to the new text, then DoResize reimposes the 1:2
                    // split over it.
                    gridFinancialIndicatorss.Cols.AutoWidth();
                    DoResize();
                }
            }
        }

        /// <summary>
        /// Returns at once when highlighting is turned off in the application grid colors.
        /// Otherwise it colors the cell with the up or down pair and registers it with
        /// HighlightService, keyed by this grid's hash code text plus the row and column keys;
        /// OnFinishFadeCell is the callback passed with it.
        /// </summary>
        private void UpdatePriceHighlightColor(iGCell cell, bool isUp)
        {
            if (!TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.IsHighlightEnabled)
                return;
            Color backColorUp = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_BackColor;
            Color fontColorUp = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_FontColor;
            if (!isUp)
            {
                backColorUp = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_BackColor;
                fontColorUp = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_FontColor;
            }
            OnFadeCell(cell.RowKey, cell.ColKey, backColorUp, fontColorUp);
            TickerChartLive.Services.Highlight.HighlightService.GetInstance.Highlight(Common.ConversionUtils.ToString(gridFinancialIndicatorss.GetHashCode()), cell.RowKey, cell.ColKey, OnFinishFadeCell);
        }


        /// <summary>
        /// Marks the cell with HLCELL so CustomIGrid_CellDynamicFormatting leaves the highlight
        /// colors alone, then sets those colors on the cell.
        /// </summary>
        private void OnFadeCell(string rowKey, string colKey, Color backColor, Color foreColor)
        {
            iGCell cellToHighlye = gridFinancialIndicatorss.Cells[rowKey, colKey];
            cellToHighlye.AuxValue = "HLCELL";
            cellToHighlye.BackColor = backColor;
            cellToHighlye.ForeColor = foreColor;
        }

        /// <summary>
        /// Clears the HLCELL marker so the dynamic formatting handler assigns theme colors again.
        /// UpdateVisibleColumns can clear and rebuild the rows before the callback arrives, so each
        /// key pair is checked before its cell is touched.
        /// </summary>
        public void OnFinishFadeCell(List<HighlightInfo> highlights)
        {
            foreach (HighlightInfo hi in highlights)
                if (gridFinancialIndicatorss.Rows.KeyExists(hi.RowKey) && gridFinancialIndicatorss.Cols.KeyExists(hi.ColKey))
                    gridFinancialIndicatorss.Cells[hi.RowKey, hi.ColKey].AuxValue = "";
        }
        #endregion

        #region Properties Update
        /// <summary>
        /// Rebuilds the rows from the default indicator list and keeps only the first four when
        /// extra fields are hidden. Each row holds its caption in Col1 and an empty value in Col2,
        /// whose cell is registered for quote updates. An unknown field id throws, but the finally
        /// block still sizes the grid to the rows built so far.
        /// </summary>
        void UpdateVisibleColumns()
        {
            try
            {
                dictionaryCellsToUpdate.Clear();
                dictionaryCellsIDs.Clear();

                gridFinancialIndicatorss.Rows.Clear();
                List<String> allFields = new List<string>(FinancialColumnService.DetailedQuoteDefaultFinancialIndicators);
                if (!this.Properties.IsFinancialIndicatorsExtraFieldsShown)
                    allFields = allFields.Take(4).ToList();
                iGRow newRow = null;
                for (int i = 0; i < allFields.Count; i++)
                {
                    String columnId = allFields[i];

                    FinancialColumnInfo detailFinancialIndicators = FinancialColumnService.Instance.GetFinancialColumn(columnId);
                    if (detailFinancialIndicators == null)
                        throw new Exception(String.Format("Adv-Info column not found in column list ({0})", columnId));
                    int columnIndexBias = 0;
                    newRow = this.gridFinancialIndicatorss.Rows.Add();
                    newRow.Key = "Row" + Common.ConversionUtils.ToString(i);
                    // A bias of 1 places the caption in Col1 and the value in Col2, since the
                    // column keys start at Col1.
                    columnIndexBias = 1;
                    newRow.Selectable = false;

                    String header = detailFinancialIndicators.Caption;
                    // These three fields get a bracket appended to the caption, ')' for English
                    // and '(' for Arabic.
                    if (detailFinancialIndicators != null)
                        if (columnId == "DIVIDENDS_EXPECTED" || columnId == "VOLUME" || columnId == "AVERAGE_EPS")
                            header = header + (Common.GlobalFlags.IsArabic == false ? ")" : "(");

                    newRow.Cells["Col" + Common.ConversionUtils.ToString(columnIndexBias + 0)].Value = header;
                    newRow.Cells["Col" + Common.ConversionUtils.ToString(columnIndexBias + 1)].Value = "";

                    // With a duplicate field id, only the first row is registered, so later
                    // duplicates never receive values.
                    if (!dictionaryCellsToUpdate.ContainsKey(columnId))
                        dictionaryCellsToUpdate.Add(columnId, newRow.Cells["Col" + Common.ConversionUtils.ToString(columnIndexBias + 1)]);

                    // The key is 'rowIndex,colIndex'; for example, '2,1' is the value cell of the
                    // third row.
                    string cellKey = newRow.Cells["Col" + Common.ConversionUtils.ToString(columnIndexBias + 1)].RowIndex + "," +
                                     Common.ConversionUtils.ToString(newRow.Cells["Col" + Common.ConversionUtils.ToString(columnIndexBias + 1)].ColIndex);
                    if (!dictionaryCellsIDs.ContainsKey(cellKey))
                        dictionaryCellsIDs.Add(cellKey, columnId);
                }

            }
            finally
            {
                // The grid height fits all rows so no scrolling is needed: 4 rows at a 20 pixel
                // default height give 80. The toggle then sits centered below the grid, and the
                // control ends at the toggle's bottom.
                gridFinancialIndicatorss.Height = gridFinancialIndicatorss.Rows.Count * gridFinancialIndicatorss.DefaultRow.Height;
                lblShownFields.Location = new Point((this.gridFinancialIndicatorss.Width / 2) - (lblShownFields.Width / 2), gridFinancialIndicatorss.Bottom);
                this.Height = lblShownFields.Bottom;
                DoResize();
            }
        }
        #endregion

        #region Events Handling

        private void CustomIGrid_Resize(object sender, EventArgs e)
        {
            DoResize();
        }

        /// <summary>
        /// Runs for each cell at paint time. Highlighted cells return early to keep their flash
        /// colors. Other cells get the label color in column 0 and the category color elsewhere,
        /// with alternating backgrounds where even row indexes use mLblCategoryBg_Odd.
        /// </summary>
        private void CustomIGrid_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            iGCell cell = gridFinancialIndicatorss.Cells[e.RowIndex, e.ColIndex];

            if (cell.AuxValue != null && cell.AuxValue is String && Common.ConversionUtils.ToString(cell.AuxValue) == "HLCELL")
                return;

            e.ForeColor = (e.ColIndex == 0 ? mLblFontsFg : mLblCategoryFg);
            e.BackColor = (e.RowIndex % 2 == 0 ? mLblCategoryBg_Odd : mLblCategoryBg_Even);

        }

        /// <summary>
        /// Keeps the grid as wide as the control and resets every child to its left-to-right
        /// position. It then re-centers the toggle under the grid and sets the height to end at the
        /// toggle, and UpdateLayout mirrors the result for Arabic.
        /// </summary>
        private void DetailedQuoteCompanyFinancialIndicatorsControl_SizeChanged(object sender, EventArgs e)
        {
            gridFinancialIndicatorss.Width = this.Width;
            lblFinancialIndicators.Left = 0;
            picOpenDetailedContentOwner.Left = lblFinancialIndicators.Right;
            gridFinancialIndicatorss.Left = 0;
            lblShownFields.Location = new Point((gridFinancialIndicatorss.Width / 2) - (lblShownFields.Width / 2), gridFinancialIndicatorss.Bottom);
            this.Height = lblShownFields.Bottom;
            UpdateLayout();
        }

        #region Func Panel State

        /// <summary>
        /// Draws the toggle as a rounded rectangle filled with the current idle or hover color. A
        /// centered down arrow shows while extra fields are hidden and an up arrow otherwise,
        /// mirrored for Arabic. Nothing is drawn until Properties is set; drawing errors are logged
        /// rather than thrown, and the smoothing mode is restored in every case.
        /// </summary>
        private void LblShownFields_Paint(object sender, PaintEventArgs e)
        {
            SmoothingMode old = e.Graphics.SmoothingMode;
            try
            {
                if (Properties != null)
                {

                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    using (GraphicsPath shp = Common.DrawingUtils.RoundedRectangle(Rectangle.Round(e.ClipRectangle), 5, 2))
                        using (SolidBrush brsColor = new System.Drawing.SolidBrush(mbgColorForShowingFiltersButton))
                            e.Graphics.FillPath(brsColor, shp);
                    // Centers the arrow in the clip rectangle, one pixel below its vertical
                    // middle; the down arrow's size is used for both images.
                    Rectangle ar = new Rectangle(e.ClipRectangle.Width / 2 - mImgDown.Width / 2, e.ClipRectangle.Y + e.ClipRectangle.Height / 2 - mImgDown.Height / 2 + 1, mImgDown.Width, mImgDown.Height);
                    ar = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic, ar, e.ClipRectangle);
                    Image img = (!Properties.IsFinancialIndicatorsExtraFieldsShown ? mImgDown : mImgUp);
                    e.Graphics.DrawImage(img, ar);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                e.Graphics.SmoothingMode = old;
            }
        }

        /// <summary>
        /// Restores the idle color, hides the tooltip and returns the cursor to the default.
        /// </summary>
        private void LblShownFields_MouseLeave(object sender, EventArgs e)
        {
            mbgColorForShowingFiltersButton = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_IdleBackColor;
            FenvoVo.ToolTips.ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
            this.Cursor = Cursors.Default;
            this.Invalidate();
        }

        /// <summary>
        /// Switches to the hover color and shows a tooltip describing what a click will do,
        /// centered below the whole control rather than the toggle.
        /// </summary>
        private void LblShownFields_MouseMove(object sender, MouseEventArgs e)
        {
            mbgColorForShowingFiltersButton = ObtaRia.Main.CurrentTheme.ChartIndicators_SubCategory_HoverBackColor;
            FenvoVo.ToolTips.CustomTextToolTip.Instance.ToolTipText = (!Properties.IsFinancialIndicatorsExtraFieldsShown ? TcTextTranslation.ArabizingFormText("Show more data.", 34) : TcTextTranslation.ArabizingFormText("Show only basic data.", 33));
            FenvoVo.ToolTips.ToolTipService.Instance.Show(FenvoVo.ToolTips.CustomTextToolTip.Instance, this, this.PointToScreen(new System.Drawing.Point(this.ClientRectangle.X + ((this.ClientRectangle.Width / 2) - FenvoVo.ToolTips.CustomTextToolTip.Instance.Width / 2), this.ClientRectangle.Bottom + 5)));
            this.Cursor = Cursors.Hand;
            this.Invalidate();
        }

        /// <summary>
        /// Only raises FinancialIndicatorsChanged with the opposite of the current flag; nothing
        /// here changes the flag or the rows, which change when Properties is assigned again.
        /// </summary>
        private void LblShownFields_Click(object sender, EventArgs e)
        {
            FinancialIndicatorsChanged?.Invoke(!this.Properties.IsFinancialIndicatorsExtraFieldsShown);
        }

        /// <summary>
        /// The title, icon and grid share HandleMouseMove and HandleMouseLeave, so hovering over
        /// any of them shows the open-details icon.
        /// </summary>
        private void LblFinancialIndicators_MouseLeave(object sender, EventArgs e)
        {
            HandleMouseLeave();
        }

        private void LblFinancialIndicators_MouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMove();
        }

        private void PicOpenDetailedContentOwner_MouseLeave(object sender, EventArgs e)
        {
            HandleMouseLeave();
        }

        private void PicOpenDetailedContentOwner_MouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMove();
        }

        /// <summary>
        /// Raises OpenDetailedOwnerRequested; the icon shows only when the option was enabled in
        /// the constructor.
        /// </summary>
        private void PicOpenDetailedContentOwner_Click(object sender, EventArgs e)
        {
            OpenDetailedOwnerRequested?.Invoke();
        }

        private void GridFinancialIndicatorss_MouseLeave(object sender, EventArgs e)
        {
            HandleMouseLeave();
        }

        private void GridFinancialIndicatorss_MouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMove();
        }

        #endregion

        #region HandleMouse

        /// <summary>
        /// On the first move after a leave, shows the link image in the icon box and a hand cursor;
        /// later moves do nothing while the flag stays set.
        /// </summary>
        private void HandleMouseMove()
        {
            if (this.mOpenOwnerScreenOptionEnabled && !this.mShowOwnerScreenRegionHighLighted)
            {
                this.mShowOwnerScreenRegionHighLighted = true;
                this.picOpenDetailedContentOwner.Image = ObtaRia.Main.CurrentTheme.OpenAnnouncementLink;
                if (this.Cursor != Cursors.Hand)
                    this.Cursor = Cursors.Hand;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Reverses HandleMouseMove by clearing the icon image and restoring the default cursor,
        /// but only if the region was highlighted.
        /// </summary>
        private void HandleMouseLeave()
        {
            if (this.mOpenOwnerScreenOptionEnabled && this.mShowOwnerScreenRegionHighLighted)
            {
                this.mShowOwnerScreenRegionHighLighted = false;
                this.picOpenDetailedContentOwner.Image = null;
                if (this.Cursor != Cursors.Default)
                    this.Cursor = Cursors.Default;
                this.Invalidate();
            }
        }
        #endregion

        #endregion

        #region Public Functions

        #region Data Reset

        /// <summary>
        /// Clears all the shown values
        /// </summary>
        public void ResetData()
        {
            // Blanks only the value column; the captions and row registrations stay, so later
            // quote updates write into the same cells.
            foreach (iGCell iCell in gridFinancialIndicatorss.Cells)
            {
                if (iCell.ColKey == "Col2")
                {
                    iCell.Value = "";
                }
            }
        }

        #endregion

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer container here, then lets the base class finish disposal, which in
        /// WinForms includes the child controls in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the component container and sets font-based scaling before InitDesigner adds the
        /// children.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
