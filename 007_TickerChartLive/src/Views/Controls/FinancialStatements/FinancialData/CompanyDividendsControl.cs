/*
 * Shows a company's dividend figures in a fixed-height panel, with a chart on top and a grid below
 * it. The grid's first, frozen column holds field captions taken from the income-report static
 * field list, and each later column holds one response passed to LoadData. Each grid row carries
 * its field info in Tag and a caption cell value object that records whether the row is charted
 * and its series color. Clicking a row toggles that flag, sets or clears a random color, rebuilds
 * every chart series from the selected rows and repaints the grid, where custom drawing paints the
 * caption text and a colored strip. The control is also handed to its own context menu as the
 * IContextMenuInfo source, and open-in-screen and export items are added to that menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls.CustomGridControl;

using TickerChartLive.Loaders.FinancialStatements.Responses;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.FinancialStatements;
using TickerChartDocking.Docking;
using TickerChartLive_Properties;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;

using System.Windows.Forms.DataVisualization.Charting;

namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
    /// <summary>
    /// The context menu is built with this control as its IContextMenuInfo, so the interface
    /// members near the end supply what that menu asks for.
    /// </summary>
    public class CompanyDividendsControl : UserControl, IContextMenuInfo
    {
        /// <summary>
        /// Set through CompanySymbol and handed out only through GetCompanySymbol; nothing else in
        /// this control reads it.
        /// </summary>
        private string m_companySymbol;

        /// <summary>
        /// Read once from the current theme in the constructor and used as the brush color for
        /// every caption cell, so a later theme change is not picked up here.
        /// </summary>
        private Color m_gridDynamicCaptionColor;
        /// <summary>
        /// The same theme font is used both to measure and to draw captions, so measured widths
        /// match the drawn text.
        /// </summary>
        private Font m_gridCaptionFont;

        /// <summary>
        /// Top child, 200 pixels high; HandleChartSeriesData rebuilds all of its series each time a
        /// row's selection toggles.
        /// </summary>
        CompanyFinancialReportBarChartControl m_barChartCtrl;
        /// <summary>
        /// Grid below the chart; column 0 is the caption column, and each later column index maps
        /// to dividendsData[index - 1] in LoadData.
        /// </summary>
        CustomGrid m_gridDividends;

        private ContextMenuSymbolControl m_contextMenu;

        /// <summary>
        /// The only container is created in InitializeComponent, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        public string CompanySymbol
        {
            set { m_companySymbol = value; }
            get { return m_companySymbol; }
        }

        /// <summary>
        /// Order matters: InitializeComponent sets the 300-pixel client width that InitDesigner
        /// uses to size both children, UpdateLayout needs those children to exist, and
        /// FillDividendsFields needs the grid, so caption rows exist before any data is loaded.
        /// </summary>
        public CompanyDividendsControl()
        {
            // Caption font and color are read first because the grid's measure and draw handlers
            // use them.
            m_gridCaptionFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            m_gridDynamicCaptionColor = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnFontColor;

            InitializeComponent();
            InitDesigner();
            UpdateLayout();
            FillDividendsFields();

            BuildDividendsContextMenu();
            this.SizeChanged += CompanyDividendsControl_SizeChanged;
        }

        private void InitDesigner()
        {

            m_barChartCtrl = new CompanyFinancialReportBarChartControl(Docking.Top, ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
            m_gridDividends = new CustomGrid();

            ((System.ComponentModel.ISupportInitialize)(this.m_gridDividends)).BeginInit();
            // The grid stays in its init phase and layout is suspended while properties and
            // handlers are set, then both are resumed together at the end.
            this.SuspendLayout();

            m_barChartCtrl.BackColor = System.Drawing.Color.Transparent;
            m_barChartCtrl.Location = new Point(0, 0);
            // The chart is 200 high and the grid 70, with the grid starting at the chart's bottom;
            // together they fit inside the fixed 290 height from InitializeComponent.
            m_barChartCtrl.Size = new System.Drawing.Size(this.Width, 200);

            m_gridDividends.Location = new Point(0, m_barChartCtrl.Bottom);
            m_gridDividends.Size = new System.Drawing.Size(this.Width, 70);

            this.m_gridDividends.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Flat;
            this.m_gridDividends.Grid_Selection_ForeColor = System.Drawing.Color.Empty;
            this.m_gridDividends.HotTracking = false;
            this.m_gridDividends.LayoutObject.Flags = ((EvteRio.Windows.iGridLib.iGLayoutFlags.ContinuousRendering | EvteRio.Windows.iGridLib.iGLayoutFlags.FirstVisibleRowTopAligned)
                    | EvteRio.Windows.iGridLib.iGLayoutFlags.HotRowNoBorder);

            this.m_gridDividends.PageCapacity = 300;
            this.m_gridDividends.SelCellsForeColor = System.Drawing.Color.Empty;
            this.m_gridDividends.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
            this.m_gridDividends.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.One;
            this.m_gridDividends.ShowHorizontalGridlines = true;
            this.m_gridDividends.ShowVerticalGridlines = true;
            this.m_gridDividends.SingleClickEdit = true;
            this.m_gridDividends.RowHeader.Visible = false;
            this.m_gridDividends.FollowGlobalSettings = false;
            this.m_gridDividends.DefaultRow.Height = 25;
            this.m_gridDividends.NonResizableFont = true;
            // Both scroll bars are hidden; column widths are instead spread across the grid width
            // by DividendsGridResize.
            this.m_gridDividends.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hidden;
            this.m_gridDividends.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hidden;

            // These application-wide grid settings override the gridline flags set a few lines
            // above, so the earlier true values hold only until here.
            this.m_gridDividends.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            this.m_gridDividends.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            this.m_gridDividends.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            this.m_gridDividends.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            this.m_gridDividends.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            this.m_gridDividends.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            this.m_gridDividends.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            this.m_gridDividends.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

            this.m_gridDividends.Header.BackColor = System.Drawing.Color.Transparent;
            
            // Hooks caption foreground drawing, alternating row colors, width measuring for auto
            // width, refitting columns on resize, toggling a row on click, and export text for
            // caption cells.
            this.m_gridDividends.CustomDrawCellForeground += DividendsGrid_CustomDrawCellForeground;
            this.m_gridDividends.CellDynamicFormatting += DividendsGrid_CellDynamicFormatting;
            this.m_gridDividends.CustomDrawCellGetWidth += DividendsGrid_CustomDrawCellGetWidth;
            this.m_gridDividends.Resize += DividendsGrid_Resize;
            this.m_gridDividends.CellMouseUp += DividendsGrid_CellMouseUp;
            this.m_gridDividends.ExportedCellInfoRequested += GridDividends_ExportedCellInfoRequested;

            this.Controls.Add(m_barChartCtrl);
            this.Controls.Add(m_gridDividends);

            ((System.ComponentModel.ISupportInitialize)(this.m_gridDividends)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Mirrors each child's X position for Arabic layout as newX = Width - childWidth - oldX.
        /// With the 300-pixel width and both children 300 wide at X 0, each stays at 0; only
        /// narrower children actually move.
        /// </summary>
        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;
            
            foreach (Control c in this.Controls)
                c.Location = new Point(this.Width - c.Size.Width - c.Location.X, c.Location.Y); 
        }

        /// <summary>
        /// Only width is synced; height stays at 290 because MinimumSize and MaximumSize both pin
        /// it.
        /// </summary>
        private void CompanyDividendsControl_SizeChanged(object sender, EventArgs e)
        {            
            m_barChartCtrl.Width = m_gridDividends.Width = this.Width;
        }

        /// <summary>
        /// A mouse-up on any cell of a row toggles that row in the chart; clicking the same row
        /// again removes its series.
        /// </summary>
        private void DividendsGrid_CellMouseUp(object sender, iGCellMouseUpEventArgs e)
        {
            HandleRowSelectionChangeState(m_gridDividends.Rows[e.RowIndex]);      
        }
        /// <summary>
        /// Refits column widths whenever the grid's own size changes, including after the
        /// SizeChanged handler widens it.
        /// </summary>
        private void DividendsGrid_Resize(object sender, EventArgs e)
        {
            DividendsGridResize();
        }


        /// <summary>
        /// Reports the width a cell needs. Caption cells measure the description in the current
        /// language plus 8 pixels, leaving room for the color strip and text offset; value cells
        /// measure their text with no padding. For example, a caption measuring 120.3 pixels gives
        /// ceil 121 + 8 = 129.
        /// </summary>
        private void DividendsGrid_CustomDrawCellGetWidth(object sender, iGCustomDrawCellGetWidthEventArgs e)
        {
            iGCell curCell = m_gridDividends.Cells[e.RowIndex, e.ColIndex];

            if (curCell.ColKey == TickerChartLive.UI.Localization.TextData.Caption)
            {
                // Row Tag is set to a FinancialReportStaticFieldInfo for every row
                // FillDividendsFields creates, so the cast holds for those rows.
                FinancialReportStaticFieldInfo curFieldInfo = (FinancialReportStaticFieldInfo)curCell.Row.Tag;

                string curString = !Common.GlobalFlags.IsArabic ? curFieldInfo.EnglishDescription : curFieldInfo.ArabicDescription;
                SizeF sizeFtString = e.G.MeasureString(curString, m_gridCaptionFont);
                float width = sizeFtString.Width;
                e.Width = (int)(Math.Ceiling(width)) + 8;
            }
            else
            {
                SizeF sizeFtString = e.G.MeasureString(Common.ConversionUtils.ToString(curCell.Value), m_gridCaptionFont);
                float width = sizeFtString.Width;
                e.Width = (int)(Math.Ceiling(width));
            }

        }

        /// <summary>
        /// The color strip is painted before the caption text so the text sits on top; any drawing
        /// exception is logged instead of escaping the paint handler.
        /// </summary>
        private void DividendsGrid_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            try
            {
                DrawGridRowChartBarColor(e.Graphics, e.RowIndex);
                DrawReportFieldCaption(e.Graphics, m_gridDividends.Cells[e.RowIndex, e.ColIndex]);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Alternates row backgrounds by index parity: rows 0, 2 and 4 use BackColor1, and rows 1,
        /// 3 and 5 use BackColor2.
        /// </summary>
        private void DividendsGrid_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            e.BackColor = (e.RowIndex % 2 != 0) ? ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor2 : ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1;
        }

        /*************************Helper Function*************************/
        private void HandleDefaultSelectedDividendsFields()
        {
            // Selects the first two rows whose field info has a null or empty Parent; other rows
            // are passed over without counting. Each selection goes through
            // HandleRowSelectionChangeState, so the chart is rebuilt once per selected row.
            // Because LoadData has just created fresh caption cell values, each toggle turns a row
            // on rather than off.
            int stopCounter = 0;
            foreach (iGRow curRow in m_gridDividends.Rows)
            {
                //We are interested in the first 2 parents only.
                if (stopCounter == 2)
                    break;

                FinancialReportStaticFieldInfo curRowTag = (FinancialReportStaticFieldInfo)curRow.Tag;

                if (string.IsNullOrEmpty(curRowTag.Parent))
                {
                    curRow.Selected = true;
                    HandleRowSelectionChangeState(curRow);
                    stopCounter++;
                }
            }
        }
        /// <summary>
        /// Rebuilds the grid for a new set of responses. It clears the chart and all columns and
        /// rows, re-adds the caption column and rows, and adds one 180-wide column per response in
        /// list order. It then fills each value cell and selects the default rows. The finally
        /// block sizes the columns even if filling throws, but the exception still propagates.
        /// Returns at once on a disposed control.
        /// </summary>
        public void LoadData(List<CompanyFinancialOveriewVisualReportResponse> dividendsData)
        {
            if (this.IsDisposed)
                return;

            try
            {
                m_barChartCtrl.Clear();
                // Clearing columns and rows also drops the caption cell values, so every row's
                // selection and color are reset before FillDividendsFields creates new ones.
                m_gridDividends.Cols.Clear();
                m_gridDividends.Rows.Clear();

                FillDividendsFields();
                
                foreach (CompanyFinancialOveriewVisualReportResponse curResponse in dividendsData)
                {                                          
                    string curCaption = curResponse.Caption;
                    // The column key and header text are both the response caption; the header
                    // text later becomes the chart's X value for that column.
                    iGCol col = m_gridDividends.AddDefaultColumn(curCaption, curCaption, 180, true, false, false);
                    col.AllowMoving = false;
                    col.Tag = curResponse;
                }

                foreach (iGRow curRow in m_gridDividends.Rows)
                {
                    foreach (iGCell curCell in curRow.Cells)
                    {
                        //We are not interested in the Caption column.
                        if (curCell.ColKey == TickerChartLive.UI.Localization.TextData.Caption)
                            continue;

                        FinancialReportStaticFieldInfo curRowTag = (FinancialReportStaticFieldInfo)curRow.Tag;
                        // The caption column is index 0, so data columns are offset by one: column
                        // 1 maps to dividendsData[0], and column 2 maps to dividendsData[1].
                        CompanyFinancialOveriewVisualReportResponse curFinancialValues = dividendsData[curCell.Col.Index - 1];
                        string fieldID = curRowTag.ID;
                        // A field missing from this response yields an empty string, which is
                        // still passed to the formatter rather than leaving the cell unset.
                        string curFieldValue = !curFinancialValues.Fields.ContainsKey(fieldID) ? "" : curFinancialValues.Fields[fieldID];
                        curCell.Value = FinancialDataService.Instance.GetFinancailFieldFormattedValue(curFieldValue, false);
                    }
                }

                HandleDefaultSelectedDividendsFields();
            }
            finally
            {
                
                // AutoWidth sizes columns to their content through the width handler. Those widths
                // then become each column's minimum, and DividendsGridResize spreads the remaining
                // width over them.
                m_gridDividends.Cols.AutoWidth();
                UpdateColumnsMinimumWidth();
                DividendsGridResize();
            }
        }
        /// <summary>
        /// Adds the frozen caption column and one row per static field of the income overview
        /// report. It runs in the constructor and at the start of each LoadData, each time on a
        /// grid with no columns or rows.
        /// </summary>
        private void FillDividendsFields()
        {
            //Add the static column that we are gonna use to fill the fields grid.
            iGCol staticDividendsFieldsCaptionCol = m_gridDividends.AddDefaultColumn("Caption", "", 50, false, false, false);
            // Only the caption column is custom-drawn; its cell value is an object rather than
            // text, so the handlers draw the description from the row Tag instead.
            staticDividendsFieldsCaptionCol.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            staticDividendsFieldsCaptionCol.AllowMoving = false;

            //Fill the first column with our data.
            List<FinancialReportStaticFieldInfo> financialReportsDividendsCaption = FinancialDataService.Instance.GetOverviewReportStaticFinancialFields(FinancialStatementReportType.Income);

            //Apply the required number of columns to freeze.
            m_gridDividends.FrozenArea.ColCount = staticDividendsFieldsCaptionCol.Order + 1;
            // The frozen count is the caption column's order plus one; on an empty grid that order
            // is 0, so one column is frozen. Setting Rows.Count creates all rows at once, and the
            // loop below pairs row i with field i.
            m_gridDividends.Rows.Count = financialReportsDividendsCaption.Count;

            //Filling the first column and the rows that we want to freeze.
            for (int rowCounter = 0; rowCounter < m_gridDividends.Rows.Count; rowCounter++)
            {
                m_gridDividends.Rows[rowCounter].Tag = financialReportsDividendsCaption[rowCounter];
                // Each row gets its own new caption cell value object, which holds that row's
                // selection, toggle and color state.
                m_gridDividends.Rows[rowCounter].Cells["Caption"].Value = new FinancialFieldCaptionDrawableCellInfo();

            }
        }

        /// <summary>
        /// Supplies export text for each cell, by default the cell value as a string. For the
        /// caption column, whose value is a drawing object, the field description in the current
        /// language replaces it. Null cells are left untouched.
        /// </summary>
        private void GridDividends_ExportedCellInfoRequested(iGExportCellDataEventArgs e)
        {
            iGCell curCell = m_gridDividends.Cells[e.RowIndex, e.ColIndex];
            if (curCell is null)
                return;

            e.ExportedCellInfo.Value = Common.ConversionUtils.ToString(curCell.Value);

            if (curCell.ColKey == TickerChartLive.UI.Localization.TextData.Caption && curCell.Row.Tag != null)
            {
                FinancialReportStaticFieldInfo curField = (FinancialReportStaticFieldInfo)curCell.Row.Tag;
                if (curField != null)
                    e.ExportedCellInfo.Value = !GlobalFlags.IsArabic ? curField.EnglishDescription : curField.ArabicDescription;
            }
        }

        /// <summary>
        /// Paints a 5-pixel strip at the caption cell's near edge, mirrored within the cell for
        /// Arabic, in the row's chart color. A selected row always gets the strip. An unselected
        /// row is filled only when its toggle button is not pressed, and after deselection its
        /// color is Color.Empty, which has zero alpha.
        /// </summary>
        private void DrawGridRowChartBarColor(Graphics g, int rowIndex)
        {
            var curCell = m_gridDividends.Cells[rowIndex, TickerChartLive.UI.Localization.TextData.Caption];            
            if (curCell != null)
            {
                var fieldInfo = (FinancialReportStaticFieldInfo)curCell.Row.Tag;
                var curDrawingRec = DrawingUtils.rtl(GlobalFlags.IsArabic, new Rectangle(curCell.Bounds.X, curCell.Bounds.Y, 5, curCell.Bounds.Height), curCell.Bounds);
                if (fieldInfo != null)
                {
                    var curColumnDescriptionCellInfo = (FinancialFieldCaptionDrawableCellInfo)curCell.Value;
                    if (curColumnDescriptionCellInfo.IsParentSelected)
                    {
                        using (SolidBrush b = new SolidBrush(curColumnDescriptionCellInfo.RowChartBarColor))
                            g.FillRectangle(b, curDrawingRec);
                        return;
                    }

                    if (curColumnDescriptionCellInfo.IsToggleButtonPressed == false)
                    {
                        using (SolidBrush b = new SolidBrush(curColumnDescriptionCellInfo.RowChartBarColor))
                            g.FillRectangle(b, curDrawingRec);
                    }

                }
            }
        }
        /// <summary>
        /// Draws the caption description in the theme color, 7 pixels in from the cell's left edge
        /// so it clears the color strip. The text is a single non-wrapping line, drawn
        /// right-to-left and mirrored within the cell for Arabic.
        /// </summary>
        private void DrawReportFieldCaption(Graphics g, iGCell curCell)
        {
            Color gridDynamicCaptionColor = m_gridDynamicCaptionColor;
             
            SmoothingMode g0Smoothing = g.SmoothingMode;
            try
            {                
                FinancialReportStaticFieldInfo curFieldInfo = (FinancialReportStaticFieldInfo)curCell.Row.Tag;
                if (curCell.ColKey == TickerChartLive.UI.Localization.TextData.Caption && curFieldInfo != null)
                {
                    int left = 7;
                    string curString = !Common.GlobalFlags.IsArabic ? curFieldInfo.EnglishDescription : curFieldInfo.ArabicDescription;                    

                    var curFieldColumnSpace = (FinancialFieldCaptionDrawableCellInfo)curCell.Value;
                    var curCharWidth = g.MeasureString(curString, m_gridCaptionFont).Width;
                    StringFormat format = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.IS_FONT_FIT, StringAlignment.Near,
                            StringAlignment.Center, (!Common.GlobalFlags.IsArabic ? StringFormatFlags.NoWrap : (StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft)));

                    var curCaptionWidthSpace = !Common.GlobalFlags.IsArabic ? curCell.Bounds.Width - curCell.Bounds.X - 5 : curCell.Bounds.Width - 15;
                    var curDrawingRec = DrawingUtils.rtl(Common.GlobalFlags.IsArabic, new RectangleF(curCell.Bounds.X + left, curCell.Bounds.Top, curCaptionWidthSpace, curCell.Bounds.Height), (RectangleF)curCell.Bounds);
                    using (SolidBrush drawingBrush = new SolidBrush(gridDynamicCaptionColor))
                        TextUtils.DrawString(g, curString, m_gridCaptionFont, drawingBrush, curDrawingRec, format);
                }
            }
            finally
            {
                g.SmoothingMode = g0Smoothing;
            }
        }

        /// <summary>
        /// Locks the auto-sized widths in as minimums, so DividendsGridResize only adds width on
        /// top of the content width.
        /// </summary>
        private void UpdateColumnsMinimumWidth()
        {
            foreach (iGCol curCol in m_gridDividends.Cols)
                curCol.MinWidth = curCol.Width;
        }
        /// <summary>
        /// Sums all column minimums; DividendsGridResize subtracts this total from the grid width.
        /// </summary>
        private int GetGridMinimumWidth()
        {
            int retVal = 0;
            foreach (iGCol curCol in m_gridDividends.Cols)
                retVal += curCol.MinWidth;

            return retVal;
        }
        /// <summary>
        /// Spreads leftover width evenly: each column gets its minimum plus (gridWidth - sum of
        /// minimums) / columnCount. For example, width 600 with minimums summing to 410 over 3
        /// columns adds 190 / 3 = 63 to each, leaving 1 pixel unused by integer division. If the
        /// grid is narrower than the minimums, the share is negative. The early return for zero
        /// columns avoids dividing by zero.
        /// </summary>
        private void DividendsGridResize()
        {
            if (m_gridDividends.Cols.Count == 0)
                return;

            int curGridWidth = m_gridDividends.Width;
            // A visible scroll bar's width plus one pixel is taken out first, so columns are not
            // laid out beneath it.
            if (m_gridDividends.VScrollBar.Visible)
                curGridWidth -= m_gridDividends.VScrollBar.Width + 1;

            int curColumnWidthToAdd = (curGridWidth - GetGridMinimumWidth()) / m_gridDividends.Cols.Count;
            foreach (iGCol curCol in m_gridDividends.Cols)
                curCol.Width = curCol.MinWidth + curColumnWidthToAdd;

        }

        /// <summary>
        /// Toggles a row's chart membership unless its toggle button is pressed. Selecting gives
        /// the row a fresh random color, deselecting sets Color.Empty, and either way the whole
        /// chart is rebuilt. The grid is repainted even when the toggle blocks the change. Rows
        /// whose caption value is not the drawable info object are ignored.
        /// </summary>
        private void HandleRowSelectionChangeState(iGRow curRow)
        {
            if(curRow != null && curRow.Cells[TickerChartLive.UI.Localization.TextData.Caption].Value is FinancialFieldCaptionDrawableCellInfo)
            {
                var curColumnDescriptionCellInfo = (FinancialFieldCaptionDrawableCellInfo)curRow.Cells[TickerChartLive.UI.Localization.TextData.Caption].Value;
                bool wasSelected = curColumnDescriptionCellInfo.IsParentSelected;
                if (!curColumnDescriptionCellInfo.IsToggleButtonPressed)
                {
                    curColumnDescriptionCellInfo.IsParentSelected = !curColumnDescriptionCellInfo.IsParentSelected;
                    curColumnDescriptionCellInfo.RowChartBarColor = wasSelected ? Color.Empty : FinancialDataService.Instance.GetRandomColor();
                    HandleChartSeriesData();
                }
                m_gridDividends.Invalidate();
            }
        }
        /// <summary>
        /// Rebuilds the chart from scratch. Each selected row adds one line series, keyed by field
        /// ID, colored with the row's color and labeled in the current language, with one point per
        /// data column. Does nothing on a disposed control.
        /// </summary>
        private void HandleChartSeriesData()
        {
            if (this.IsDisposed)
                return;

            m_barChartCtrl.Clear();

            // The Y-axis label format is derived from the unit annotation once, for all series.
            var curCurrencyAnnotation = FinancialDataService.Instance.GetFieldUnitAnnotation(1);
            var yAxisLabelFormat = FinancialDataService.Instance.GetChartYAxisLabelApproriateFormat(curCurrencyAnnotation);
            m_barChartCtrl.YAsisLabelFormat = yAxisLabelFormat;

            foreach (iGRow curRow in m_gridDividends.Rows)
            {
                FinancialReportStaticFieldInfo curRowTag = (FinancialReportStaticFieldInfo)curRow.Tag;
                FinancialFieldCaptionDrawableCellInfo curCellValue = (FinancialFieldCaptionDrawableCellInfo)curRow.Cells[TickerChartLive.UI.Localization.TextData.Caption].Value;
                if (curCellValue.IsParentSelected)
                {                    
                    string curPointLegendName = !Common.GlobalFlags.IsArabic ? curRowTag.EnglishDescription : curRowTag.ArabicDescription; 
                    var curDataSeries = m_barChartCtrl.AddSeries(curRowTag.ID, curPointLegendName, curCellValue.RowChartBarColor,
                        X_AxisValueType.Text, SeriesChartType.Line, AxisType.Primary);

                    // For line series the border width sets the drawn line thickness, so these
                    // lines are 4 pixels wide.
                    curDataSeries.BorderColor = Color.Transparent;
                    curDataSeries.BorderWidth = 4;

                    // Columns are walked from last to first, skipping the caption column, so
                    // points are added in reverse of the response order given to LoadData. The X
                    // value is the column header, and Y is the cell text converted to a number.
                    for (int cellCounter = curRow.Cells.Count - 1; cellCounter >= 0; cellCounter--)
                    {
                        iGCell curCell = curRow.Cells[cellCounter];
                        if (curCell.ColKey == TickerChartLive.UI.Localization.TextData.Caption)
                            continue;

                        string curX = Common.ConversionUtils.ToString(curCell.Col.Text);
                        double curY = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(Common.ConversionUtils.ToString(curCell.Value));
                        m_barChartCtrl.AddPoint(curRowTag.ID, curX, curY);
                    }
                }
            }

        }

        /// <summary>
        /// Creates the grid's context menu with this control as its info source, then adds the
        /// open-in-screen and export items.
        /// </summary>
        private void BuildDividendsContextMenu()
        {
            m_contextMenu = new ContextMenuSymbolControl(175, this);
            m_gridDividends.ContextMenuStrip = m_contextMenu;

            m_contextMenu.AddItem_OpenInScreenItem();
            m_contextMenu.AddItem_ExportTo(false, true);

        }

        #region IContextMenuInfo<>
        public AutoLinkColor GetAutoLinkColor()
        {
            // The context menu always receives Black from this control.
            return AutoLinkColor.Black;
        }
        public String GetCompanySymbol()
        {
            return CompanySymbol;
        }
        /// <summary>
        /// No price or watchlist applies here, so these return null, and SelectWatchlist does
        /// nothing.
        /// </summary>
        public String GetCompanyPrice()
        {
            return null;
        }
        public String GetWatchListID()
        {
            return null;
        }
        /// <summary>
        /// Gives the context menu the dividends grid itself.
        /// </summary>
        public CustomGrid GetGrid()
        {
            return m_gridDividends;
        }
        public void SelectWatchlist(String watchlistID)
        {
        }
        /// <summary>
        /// Callers asking for selected symbols get NotSupportedException.
        /// </summary>
        public List<String> GetSelectedSymbols()
        {
            throw new NotSupportedException();
        }
        #endregion

        /// <summary>
        /// Releases the component container when disposing, then lets the base class dispose its
        /// children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a 300 by 290 client area and pins the height at 290 through equal minimum and
        /// maximum heights; the zero widths in both leave width unconstrained.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 290);
            this.MinimumSize = new System.Drawing.Size(0, 290);
            this.MaximumSize = new System.Drawing.Size(0, 290);
        }
    }
}
