/*
 * Shows a company's financial statement as a grid, with one row per field and one column per
 * report period, and a bar chart above it that plots the rows the user has selected. LoadData
 * clears both views, then builds the captions column and one column per period, fills each cell
 * with a FieldDataInfo, restores or picks the selection, expands the first levels, drops rows with
 * no non-zero value and clears HasSubFields on parents left with no child rows. Every cell is
 * drawn by CustomIGrid1_CustomDrawCellForeground, which also stores each expand button's hit area;
 * the mouse handlers later read that area, so a button can only be hit after its cell has been
 * painted. Mouse down flips expand state and sets IsToggleButtonPressed; mouse up reads that flag
 * to decide whether a click toggles row selection and rebuilds the chart. Column widths come from
 * AutoWidth through IGrid1_CustomDrawCellGetWidth, are frozen as minimum widths, and DoResize then
 * shares out the spare width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.CustomControls;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ContextMenu;
using Common;
using Common.ServerLogger;
using TickerChartLive_Properties;
using ObtaRia;

// ReSharper disable once CheckNamespace
namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
    /// <summary>
    /// The IContextMenuInfo members near the end supply the context menu with the symbol and grid;
    /// price, watch list and selected-symbol queries return null, nothing or an empty list.
    /// </summary>
    public class CompanyReportContentControl : UserControl, IContextMenuInfo
    {
        /// <summary>
        /// Report type of the rows now shown. It starts at the enum's default value, so a first
        /// LoadData with that type takes the same-type branch, which finds an empty grid and
        /// collects nothing.
        /// </summary>
        TickerChartLive_Properties.FinancialStatementReportType currentReportType;
        string compaySymbol;
        public string CompaySymbol
        {
            get { return this.compaySymbol; }
            set { this.compaySymbol = value; }
        }
        #region Defaults


        /// <summary>
        /// The theme images, fonts and colors below are read once in the constructor and reused by
        /// every paint and width measurement.
        /// </summary>
        private Image defaultToggleButtonExpandImage;
        private Image defaultToggleButtonCollapseImage;

        private Font defaultCaptionFont;
        private Font defaultToggledCaptionFont;

        private Font defaultReportFieldTextFont;
        private Font defaultReportFieldGowthTextFont;

        private Color defaultCaptionForeColor;

        private Color defaultFieldTextUpForeColor;
        private Color defaultFieldTextDownForeColor;
        private Color defaultFieldTextEqualForeColor;
        #endregion
        CustomLoadingPanel customLoadingPanel1;
        SplitContainer split;
        CompanyFinancialReportBarChartControl companyFinancialReportBarChartControl1;
        FenvoVo.CustomControls.CustomGridControl.CustomGrid customIGrid1;
        private FenvoVo.CustomControls.CustomLabel labelNote;
        /// <summary>
        /// IDs of fields that were selected when the same report type was last loaded. LoadData
        /// refills it before clearing the grid and HandleSelectedFields reselects any matching
        /// rows, so a reload keeps the user's chart choices; a change of report type empties it so
        /// the defaults apply instead.
        /// </summary>
        HashSet<string> observedFields = new HashSet<string>();
        private ContextMenuSymbolControl contextMenuStrip;
        private System.ComponentModel.IContainer components;
        public CompanyReportContentControl()
        {
            // The defaults are captured before InitDesigner runs, because the grid handlers it
            // wires up read them while drawing.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            defaultToggleButtonExpandImage = ObtaRia.Main.CurrentTheme.ArrowDown;
            // In Arabic layout the collapsed arrow points left rather than right, so it still
            // points toward the caption text.
            defaultToggleButtonCollapseImage = GlobalFlags.IsArabic ? ObtaRia.Main.CurrentTheme.ArrowLeft : ObtaRia.Main.CurrentTheme.ArrowRight;

            defaultCaptionFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            defaultToggledCaptionFont = ObtaRia.Main.CurrentTheme.NormalBoldFont.NonResizableFont;
            defaultReportFieldGowthTextFont = ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont;
            defaultReportFieldTextFont = ObtaRia.Main.CurrentTheme.XSmallNumberFont.NonResizableFont;

            defaultCaptionForeColor = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnFontColor;
            defaultFieldTextUpForeColor = ObtaRia.Main.CurrentTheme.Grid_Price_Up_FontColor;
            defaultFieldTextDownForeColor = ObtaRia.Main.CurrentTheme.Grid_Price_Down_FontColor;
            defaultFieldTextEqualForeColor = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnFontColor;

            BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;

            // InitializeComponent creates the components container; InitContextMenu must come
            // after InitDesigner because it attaches the menu to the grid that InitDesigner
            // creates.
            InitializeComponent();
            InitDesigner();
            InitContextMenu();
        }

        /// <summary>
        /// Builds the child controls by hand: a loading panel, a horizontal split with the bar
        /// chart in the top panel and the grid in the bottom one, and a note label docked at the
        /// bottom. Layout is suspended and the grid sits inside a BeginInit/EndInit pair so the
        /// many property assignments do not trigger repeated layout passes.
        /// </summary>
        private void InitDesigner()
        {
            customLoadingPanel1 = new CustomLoadingPanel();
            split = new SplitContainer();
            companyFinancialReportBarChartControl1 = new CompanyFinancialReportBarChartControl(Docking.Top, ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
            customIGrid1 = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
            labelNote = new FenvoVo.CustomControls.CustomLabel();
            split.Panel1.SuspendLayout();
            split.Panel2.SuspendLayout();
            ((ISupportInitialize)customIGrid1).BeginInit();
            SuspendLayout();

            customLoadingPanel1.Dock = DockStyle.Fill;
            labelNote.BackColor = ObtaRia.Main.CurrentTheme.Grid_Scrollbar_BackColor;
            labelNote.LabelForeColor = ObtaRia.Main.CurrentTheme.Grid_DefaultColumnFontColor;
            labelNote.TextAlign = ContentAlignment.MiddleLeft;
            // The note starts hidden; HandleNoteVisibility shows it on request.
            labelNote.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(@"____<<Statement unaudited. All currency in thousands,except per share data..>>___", 111);
            labelNote.NonResizableFont = true;
            labelNote.SetFont(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
            labelNote.Padding = new Padding(5);
            labelNote.Dock = DockStyle.Bottom;
            labelNote.Height = 30;
            labelNote.Visible = false;

            split.Dock = DockStyle.Fill;
            split.Location = new Point(0, 0);
            split.Orientation = Orientation.Horizontal;
            split.Panel1.BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_BackColor;
            split.Panel2.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            split.Size = new Size(611, 515);
            // This fixed distance is replaced below by a third of the split height; with the
            // 515-pixel height set above that is 515 / 3 = 171 pixels.
            split.SplitterDistance = 254;
            split.IsSplitterFixed = true;

            companyFinancialReportBarChartControl1.BackColor = Color.Transparent;
            companyFinancialReportBarChartControl1.Dock = DockStyle.Fill;

            customIGrid1.Dock = DockStyle.Fill;
            customIGrid1.BorderStyle = iGBorderStyle.Flat3D;
            customIGrid1.Grid_Selection_ForeColor = Color.Empty;
            customIGrid1.HotTracking = false;
            // No row header and single selection mode make each click land on one field row, which
            // the mouse-up handler then toggles in or out of the chart.
            customIGrid1.LayoutObject.Flags = iGLayoutFlags.FrozenViewportAnimations | iGLayoutFlags.FrozenViewport3D | iGLayoutFlags.Header | iGLayoutFlags.Frozen | iGLayoutFlags.HorizontalScrollBar;
            customIGrid1.PageCapacity = 300;
            customIGrid1.SelCellsForeColor = Color.Empty;
            customIGrid1.SelCellsForeColorNoFocus = Color.Empty;
            customIGrid1.SelectionMode = iGSelectionMode.One;
            customIGrid1.ShowHorizontalGridlines = true;
            customIGrid1.ShowVerticalGridlines = true;
            customIGrid1.SingleClickEdit = true;
            customIGrid1.Size = Size;
            customIGrid1.RowHeader.Visible = false;
            customIGrid1.FollowGlobalSettings = false;
            customIGrid1.NonResizableFont = true;
            // These values from the application's grid color settings override the gridline flags
            // set a few lines above, so the user's global grid look wins.
            customIGrid1.ShowVerticalGridlines = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            customIGrid1.VerticalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            customIGrid1.ShowHorizontalGridlines = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            customIGrid1.HorizontalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            customIGrid1.UseSelectionCustomSettings = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            customIGrid1.Grid_Selection_BackColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            customIGrid1.Grid_Selection_ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            customIGrid1.Grid_Selection_BorderColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            customIGrid1.DefaultRow.Height = 40;
            customIGrid1.Header.BackColor = Color.Transparent;

            // Painting, formatting, mouse handling, width measuring, resizing and export are all
            // routed through the handlers below; cells carry only data objects and the handlers do
            // all drawing.
            customIGrid1.CustomDrawCellForeground += CustomIGrid1_CustomDrawCellForeground;
            customIGrid1.CellDynamicFormatting += CustomIGrid1_CellDynamicFormatting;
            customIGrid1.CellMouseLeave += CustomIGrid1_CellMouseLeave;
            customIGrid1.CellMouseMove += CustomIGrid1_CellMouseMove;
            customIGrid1.CellMouseDown += CustomIGrid1_CellMouseDown;
            customIGrid1.CellMouseUp += CustomIGrid1_CellMouseUp;
            customIGrid1.CustomDrawCellGetWidth += IGrid1_CustomDrawCellGetWidth;
            customIGrid1.Resize += GridFinancialReportData_Resize;
            customIGrid1.ExportedCellInfoRequested += GridFinancialReportData_ExportedCellInfoRequested;

            // Sizes the chart panel to one third of the split height; BarCharVisibilityChanged
            // reapplies the same rule when the chart is shown again.
            split.SplitterDistance = split.Height / 3;
            split.Panel1.Controls.Add(companyFinancialReportBarChartControl1);
            split.Panel2.Controls.Add(customIGrid1);

            // The loading panel is added first so it sits on top in z-order over the split. The
            // note is added last, so WinForms docking gives it its bottom strip before the
            // fill-docked split takes the remaining space.
            Controls.Add(customLoadingPanel1);
            Controls.Add(split);
            Controls.Add(labelNote);
            // Resumes the layouts suspended above in matching pairs and ends the grid's
            // initialization before the control's own layout resumes.
            split.Panel1.ResumeLayout(false);
            split.Panel2.ResumeLayout(false);
            split.ResumeLayout(false);
            ((ISupportInitialize)customIGrid1).EndInit();

            ResumeLayout(false);
        }

        /// <summary>
        /// Turns hover on when the pointer enters a caption cell's expand button. The button
        /// rectangle is the one stored by DrawReportFieldCaptionWithButtons during the last paint
        /// of that cell.
        /// </summary>
        private void CustomIGrid1_CellMouseMove(object sender, iGCellMouseMoveEventArgs e)
        {
            iGCell currentCell = customIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (currentCell != null && currentCell.ColKey == "F3ID_Captions")
            {
                // The cell value is cast to FinancialFieldCaptionDrawableCellInfo directly;
                // FillReportFields puts one in every caption cell.
                RectangleF buttonRect = ((FinancialFieldCaptionDrawableCellInfo)currentCell.Value).ToggleButtonRect;
                if (buttonRect.Contains(e.MousePos))
                {
                    HandleCellButtonMovingState(currentCell, true);
                }
            }
        }
        /// <summary>
        /// Clears the hover highlight once the pointer leaves a caption cell whose button was
        /// marked as hovered, so the highlight does not stay behind.
        /// </summary>
        private void CustomIGrid1_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            iGCell currentCell = customIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (currentCell != null && currentCell.ColKey == "F3ID_Captions"
                && currentCell.Value != null && currentCell.Value is FinancialFieldCaptionDrawableCellInfo
                && ((FinancialFieldCaptionDrawableCellInfo)currentCell.Value).IsMouseHoverOnToggleButton)
            {
                HandleCellButtonMovingState(currentCell, false);
            }
        }
        /// <summary>
        /// Passes DoDefault by reference so a click on an expand button can stop the grid's own
        /// selection handling.
        /// </summary>
        private void CustomIGrid1_CellMouseDown(object sender, iGCellMouseDownEventArgs e)
        {
            HandleGridRowMouseDownState(e.RowIndex, e.MousePos, out e.DoDefault);
        }
        /// <summary>
        /// Expands every row whose Level is at or below the given level and shows its direct
        /// children. With level 0 only top-level rows open and their level-1 children appear; with
        /// level 1 those children open too, so level-2 rows also appear. Does nothing when the
        /// captions column has not been created yet.
        /// </summary>
        private void HandleFieldsExpandedState(int level)
        {
            if (!customIGrid1.Cols.KeyExists("F3ID_Captions"))
            {
                return;
            }
            foreach (iGCell cell in customIGrid1.Cols["F3ID_Captions"].Cells)
            {
                CompanyFinancialFieldInfoResponse fieldinfo = (CompanyFinancialFieldInfoResponse)cell.Row.Tag;
                // Each row's Tag holds the CompanyFinancialFieldInfoResponse set in
                // FillReportFields, which carries the Level and ID used here.
                if (fieldinfo.Level <= level)
                {
                    ((FinancialFieldCaptionDrawableCellInfo)cell.Value).ToggleButtonPressedState = FinancialReportCellToggleButtonState.Expand;
                    HandleRowsVisibility(fieldinfo.ID, FinancialReportCellToggleButtonState.Expand);
                }
            }
            // One repaint after all rows change, so the arrows and bold captions show the new
            // state together.
            customIGrid1.Invalidate();
        }
        /// <summary>
        /// Gives AutoWidth the width each cell needs. A caption needs its indent plus the measured
        /// title plus 70 pixels for the button and spacing; a data cell needs the wider of its main
        /// value and its growth value.
        /// </summary>
        private void IGrid1_CustomDrawCellGetWidth(object sender, iGCustomDrawCellGetWidthEventArgs e)
        {
            iGCell currentCell = customIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (currentCell.ColKey == "F3ID_Captions")
            {
                CompanyFinancialFieldInfoResponse fieldinfo = ((CompanyFinancialFieldInfoResponse)currentCell.Row.Tag);
                FinancialFieldCaptionDrawableCellInfo fieldDrawable = (FinancialFieldCaptionDrawableCellInfo)currentCell.Value;

                string fieldTitle = GlobalFlags.IsArabic ? fieldinfo.ArabicDescription : fieldinfo.EnglishDescription;
                // The bold font is measured when IsToggleButtonPressed is set, so a pressed row
                // reserves room for the bolder caption.
                SizeF titleSize = e.G.MeasureString(fieldTitle, fieldDrawable.IsToggleButtonPressed ? defaultToggledCaptionFont : defaultCaptionFont);
                float titleWidth = titleSize.Width;
                float captionWidthWithPadding = GetCellLeftPaddaing(fieldinfo) + titleWidth;
                // Example: a level-1 field with no parent row among the grid rows has a 10-pixel
                // indent; a 120.3-pixel title gives Ceiling(130.3) + 70 = 201 pixels.
                e.Width = (int)Math.Ceiling(captionWidthWithPadding) + 70;
            }
            else
            {
                // Every data cell holds a FieldDataInfo set by FillReportData; an empty formatted
                // string adds no width.
                FieldDataInfo fieldValue = (FieldDataInfo)currentCell.Value;
                SizeF nonGrowthSize;
                float nonGrowthValueWidth = 0, gowthValueWidth = 0;
                if (!string.IsNullOrEmpty(fieldValue.FormattedNonGrowthValue))
                {
                    nonGrowthSize = e.G.MeasureString(fieldValue.FormattedNonGrowthValue, defaultReportFieldGowthTextFont);
                    nonGrowthValueWidth = nonGrowthSize.Width;
                }

                if (!string.IsNullOrEmpty(fieldValue.FormattedGrowthValue))
                {
                    SizeF gowthSize = e.G.MeasureString(fieldValue.FormattedGrowthValue, defaultReportFieldTextFont);
                    gowthValueWidth = gowthSize.Width;
                }
                // The two values are stacked, not placed side by side, so only the larger width
                // counts: 80.2 and 45 give 81 pixels.
                e.Width = (int)Math.Ceiling(Math.Max(nonGrowthValueWidth, gowthValueWidth));
            }
        }
        /// <summary>
        /// Runs after mouse down has set or cleared IsToggleButtonPressed;
        /// HandleRowSelectionChangeState reads that flag so a button click expands or collapses
        /// without also changing the selection.
        /// </summary>
        private void CustomIGrid1_CellMouseUp(object sender, iGCellMouseUpEventArgs e)
        {
            HandleRowSelectionChangeState(customIGrid1.Rows[e.RowIndex]);
        }
        /// <summary>
        /// Each of the three draw steps checks the column itself, so every cell passes through all
        /// three and only the matching ones draw.
        /// </summary>
        private void CustomIGrid1_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            try
            {
                // The color strip is drawn first so the caption text and button are painted over
                // it.
                DrawGridRowChartBarColor(e.Graphics, e.RowIndex);
                DrawReportFieldCaptionWithButtons(e.Graphics, customIGrid1.Cells[e.RowIndex, e.ColIndex]);
                DrawReportFieldsData(e.Graphics, customIGrid1.Cells[e.RowIndex, e.ColIndex]);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so one failing cell cannot break
                // painting of the grid.
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Alternates row back colors by on-screen position and gives periods marked Restated the
        /// price-column colors from the application's grid color settings.
        /// </summary>
        private void CustomIGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            iGCell currentCell = customIGrid1.Cells[e.RowIndex, e.ColIndex];
            // The stripe index comes from the row's position, not its index in the collection, so
            // rows hidden by collapsing do not skip a stripe.
            int rowIndex = GetVisibleRowIndex(e.RowIndex);
            e.BackColor = rowIndex % 2 != 0 ? ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor2 : ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1;
            if (currentCell.ColKey != "F3ID_Captions")
            {
                // Only period columns carry a CompanyFinancialReportDataReponse tag, set in
                // FillReportData; the captions column keeps the plain alternating colors.
                if (currentCell.Col.Tag is CompanyFinancialReportDataReponse)
                {
                    if (((CompanyFinancialReportDataReponse)currentCell.Col.Tag).Restated)
                    {
                        clsMarketWatchColumnColor PriceMainColumn = new clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                        e.BackColor = rowIndex % 2 != 0 ? PriceMainColumn.Odd_BackColor : PriceMainColumn.Even_BackColor;
                        e.ForeColor = rowIndex % 2 != 0 ? PriceMainColumn.Odd_ForeColor : PriceMainColumn.Even_ForeColor;
                    }
                }
            }
        }

        /// <summary>
        /// Any size change spreads the spare width again over the columns.
        /// </summary>
        private void GridFinancialReportData_Resize(object sender, EventArgs e)
        {
            DoResize();
        }
        /// <summary>
        /// Export writes the localized field name for caption cells and the main value for data
        /// cells, with the growth value added when present.
        /// </summary>
        private void GridFinancialReportData_ExportedCellInfoRequested(iGExportCellDataEventArgs e)
        {
            iGCell currentCell = customIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (currentCell == null)
            {
                return;
            }
            // The plain text form of the cell value is the fallback when neither branch below
            // replaces it.
            e.ExportedCellInfo.Value = ConversionUtils.ToString(currentCell.Value);
            if (currentCell.ColKey == "F3ID_Captions")
            {
                if (currentCell.Row.Tag != null)
                {
                    CompanyFinancialFieldInfoResponse fieldinfo = (CompanyFinancialFieldInfoResponse)currentCell.Row.Tag;
                    if (fieldinfo != null)
                    {
                        e.ExportedCellInfo.Value = GlobalFlags.IsArabic ? fieldinfo.ArabicDescription : fieldinfo.EnglishDescription;
                    }
                }

            }
            else if (currentCell.Value != null)
            {
                FieldDataInfo fieldValue = currentCell.Value as FieldDataInfo;
                if (fieldValue != null)
                {
                    // Example: main value "1,250" and growth "5.2%" export as "1,250 ( 5.2% )";
                    // with no growth text only "1,250" is written.
                    e.ExportedCellInfo.Value = string.IsNullOrEmpty(fieldValue.FormattedGrowthValue) ? fieldValue.FormattedNonGrowthValue : string.Format("{0} ( {1} )", fieldValue.FormattedNonGrowthValue, fieldValue.FormattedGrowthValue);
                }
            }
        }

        /// <summary>
        /// Rebuilds the chart from scratch: one column series per selected row, colored with that
        /// row's strip color, with one point per period. It is called on every selection toggle, so
        /// selecting several rows at load rebuilds the chart once per row.
        /// </summary>
        private void HandleChartSeriesData()
        {
            if (IsDisposed)
            {
                return;
            }
            this.companyFinancialReportBarChartControl1.Clear();
            // The unit annotation and the Y-axis label format depend on the largest UnitFactor
            // among the selected rows, so every series shares one axis scale.
            string unitAnnotationType = FinancialDataService.Instance.GetFieldUnitAnnotation(GetReportMaxUnitFactor());
            string yAsisFormat = FinancialDataService.Instance.GetChartYAxisLabelApproriateFormat(unitAnnotationType);
            this.companyFinancialReportBarChartControl1.YAsisLabelFormat = yAsisFormat;
            foreach (iGRow curRow in customIGrid1.Rows)
            {
                CompanyFinancialFieldInfoResponse colData = (CompanyFinancialFieldInfoResponse)curRow.Tag;
                FinancialFieldCaptionDrawableCellInfo drawableCell = (FinancialFieldCaptionDrawableCellInfo)curRow.Cells["F3ID_Captions"].Value;
                if (drawableCell.IsParentSelected)
                {
                    string periodAnnotationsHeader = GlobalFlags.IsArabic ? colData.ArabicDescription : colData.EnglishDescription;
                    // A series is added for each selected row even when the row has no data;
                    // points are added only when at least one value is non-zero.
                    Series curseries = companyFinancialReportBarChartControl1.AddSeries(colData.ID, periodAnnotationsHeader, drawableCell.RowChartBarColor, X_AxisValueType.DecimalTypeButShownAsText, SeriesChartType.Column, AxisType.Primary);
                    curseries.BorderColor = Color.Transparent;
                    curseries.BorderWidth = 4;
                    if (IsFieldHasData(curRow))
                    {
                        // Walks the cells from the last to the first, so points are added from the
                        // right-most period column back to the first one.
                        for (int colDataIndex = curRow.Cells.Count - 1; colDataIndex >= 0; colDataIndex--)
                        {
                            iGCell curCell = curRow.Cells[colDataIndex];
                            if (curCell.ColKey != "F3ID_Captions")
                            {
                                string key = ConversionUtils.ToString(curCell.Col.Text);
                                // The stored value is scaled by the field's UnitFactor, so 1,500
                                // with a factor of 1,000 is plotted as 1,500,000.
                                double value = ((FieldDataInfo)curCell.Value).NonGrowthValue * colData.UnitFactor;
                                companyFinancialReportBarChartControl1.AddPoint(colData.ID, key, value);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the largest UnitFactor among selected rows, or 0 when none is selected.
        /// </summary>
        private int GetReportMaxUnitFactor()
        {
            int maxUunitFactor = 0;
            foreach (iGRow curRow in customIGrid1.Rows)
            {
                CompanyFinancialFieldInfoResponse colData = (CompanyFinancialFieldInfoResponse)curRow.Tag;
                if (((FinancialFieldCaptionDrawableCellInfo)curRow.Cells["F3ID_Captions"].Value).IsParentSelected)
                {
                    maxUunitFactor = Math.Max(maxUunitFactor, colData.UnitFactor);
                }
            }
            return maxUunitFactor;
        }
        /// <summary>
        /// Example: with 40-pixel rows, no scrolling and a row at Y = 80, (0 + 80) / 40 - 1 = 1, an
        /// odd stripe.
        /// </summary>
        private int GetVisibleRowIndex(int rowIndex)
        {
            return ((customIGrid1.VScrollBar.Value + customIGrid1.Rows[rowIndex].Y) / customIGrid1.DefaultRow.Height) - 1;
        }
        /// <summary>
        /// Shows or hides only the direct children of the given field, matching their Parent to its
        /// ID; deeper rows keep their own Visible flag.
        /// </summary>
        private void HandleRowsVisibility(string ownerIdentifier, FinancialReportCellToggleButtonState toggleButtonPressState)
        {
            foreach (iGRow curRow in customIGrid1.Rows)
            {
                CompanyFinancialFieldInfoResponse colData = (CompanyFinancialFieldInfoResponse)curRow.Tag;
                if (!string.IsNullOrEmpty(colData.Parent) && colData.Parent.Equals(ownerIdentifier))
                {
                    // Only Expand makes rows visible; Collapse and Toggle both hide them, which is
                    // how FillReportData starts every child row hidden.
                    bool isVisible = toggleButtonPressState == FinancialReportCellToggleButtonState.Expand;
                    curRow.Visible = isVisible;
                }
            }
        }
        /// <summary>
        /// Paints a 5-pixel strip at the caption edge of the row in the row's chart color, tying
        /// the row to its series in the chart.
        /// </summary>
        private void DrawGridRowChartBarColor(Graphics g, int rowIndex)
        {
            iGCell curCell = customIGrid1.Cells[rowIndex, "F3ID_Captions"];
            if (curCell != null)
            {
                CompanyFinancialFieldInfoResponse colData = (CompanyFinancialFieldInfoResponse)curCell.Row.Tag;
                // The strip uses the caption cell's bounds, whichever cell is being painted, and
                // is passed through DrawingUtils.rtl with the Arabic flag and those bounds.
                Rectangle colorRectangle = new Rectangle(curCell.Bounds.X, curCell.Bounds.Y, 5, curCell.Bounds.Height);
                colorRectangle = DrawingUtils.rtl(GlobalFlags.IsArabic, colorRectangle, curCell.Bounds);
                if (colData != null)
                {
                    FinancialFieldCaptionDrawableCellInfo drawableCell = (FinancialFieldCaptionDrawableCellInfo)curCell.Value;
                    // After deselection RowChartBarColor is Color.Empty, whose alpha is zero, so
                    // the fill in the branch below paints nothing visible.
                    if (drawableCell.IsParentSelected)
                    {
                        using (SolidBrush drawingBrush = new SolidBrush(drawableCell.RowChartBarColor))
                        {
                            g.FillRectangle(drawingBrush, colorRectangle);
                        }
                    }
                    else if (!drawableCell.IsToggleButtonPressed)
                    {
                        using (SolidBrush drawingBrush = new SolidBrush(drawableCell.RowChartBarColor))
                        {
                            g.FillRectangle(drawingBrush, colorRectangle);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws a caption cell: the localized title indented by level, and for rows with sub
        /// fields an expand or collapse arrow with an optional hover background. It also records
        /// the clickable rectangle that the mouse handlers test.
        /// </summary>
        private void DrawReportFieldCaptionWithButtons(Graphics g, iGCell curCell)
        {
            // SmoothingMode is saved and restored in finally because anti-aliasing is switched on
            // for the rounded hover shape and the Graphics object is shared with the grid's other
            // drawing.
            var mode = g.SmoothingMode;
            try
            {
                CompanyFinancialFieldInfoResponse dataInfo = (CompanyFinancialFieldInfoResponse)curCell.Row.Tag;
                if (curCell.ColKey == "F3ID_Captions" && dataInfo != null)
                {
                    int periodCaptionsLeftPaddding = 15;
                    string fieldTitle = GlobalFlags.IsArabic ? dataInfo.ArabicDescription : dataInfo.EnglishDescription;
                    FinancialFieldCaptionDrawableCellInfo drawableCell = (FinancialFieldCaptionDrawableCellInfo)curCell.Value;
                    // Despite its name this is an X position: the cell's left edge plus the level
                    // indent. The title starts 15 pixels to its right, leaving space for the
                    // arrow.
                    float buttonWidth = curCell.Bounds.X + GetCellLeftPaddaing(dataInfo);
                    StringFormat drawCaptionFormat = Common.StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Standard, StringAlignment.Near, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);
                    Font captionFont = drawableCell.ToggleButtonPressedState == FinancialReportCellToggleButtonState.Expand && dataInfo.HasSubFields ? defaultToggledCaptionFont : defaultCaptionFont;
                    SizeF textSize = g.MeasureString(fieldTitle, captionFont);
                    // Width left for the title after the indent and a 5-pixel margin, taken from
                    // the cell width on each branch.
                    float captionWidth = GlobalFlags.IsArabic ? curCell.Bounds.Width - GetCellLeftPaddaing(dataInfo) - 5 : curCell.Bounds.Width - buttonWidth - 5;
                    RectangleF textRect = new RectangleF(buttonWidth + periodCaptionsLeftPaddding, curCell.Bounds.Top, captionWidth, curCell.Bounds.Height);
                    textRect = DrawingUtils.rtl(GlobalFlags.IsArabic, textRect, (RectangleF)curCell.Bounds);
                    using (SolidBrush drawingBrush = new SolidBrush(defaultFieldTextEqualForeColor))
                    {
                        TextUtils.DrawString(g, fieldTitle, captionFont, drawingBrush, textRect, drawCaptionFormat);
                    }
                    if (dataInfo.HasSubFields)
                    {
                        // In Arabic layout the arrow sits 3 pixels past the title rectangle's
                        // right edge; otherwise it sits half an image width plus 8 pixels before
                        // the title's left edge.
                        float btnPlusLeft = GlobalFlags.IsArabic ? textRect.Right + 3 : textRect.Left - (defaultToggleButtonExpandImage.Width / 2) - 8;
                        RectangleF plusButtonRectangle = new RectangleF(new PointF(btnPlusLeft, curCell.Bounds.Top + (curCell.Bounds.Height / 2 - defaultToggleButtonExpandImage.Height / 2)), defaultToggleButtonExpandImage.Size);
                        float clickToggleX = plusButtonRectangle.X - 4;
                        float clickToggleY = curCell.Bounds.Top + (curCell.Bounds.Height / 2 - 10);
                        // The hit area is a fixed 17 by 20 rectangle starting 4 pixels before the
                        // arrow image and centered vertically, a little larger than the image so
                        // clicks near it still count.
                        RectangleF expendButtonRcetangle = new RectangleF(clickToggleX, clickToggleY, 17, 20);
                        // Stored on the cell value because the mouse move and mouse down handlers
                        // have no other way to know where the button was drawn.
                        drawableCell.ToggleButtonRect = expendButtonRcetangle;
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        if (drawableCell.IsMouseHoverOnToggleButton)
                        {
                            using (GraphicsPath gp = DrawingUtils.RoundedRectangle(Rectangle.Round(expendButtonRcetangle), 2, 0))
                            {
                                using (SolidBrush drawingBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.Community_SortBy_Image_HoverColor))
                                {
                                    g.FillPath(drawingBrush, gp);
                                }
                            }
                        }
                        g.DrawImageUnscaledAndClipped(drawableCell.ToggleButtonPressedState == FinancialReportCellToggleButtonState.Expand ? defaultToggleButtonExpandImage : defaultToggleButtonCollapseImage, Rectangle.Round(plusButtonRectangle));
                    }
                }
            }
            finally
            {
                // Restored even when drawing throws, so the next cell starts with the original
                // mode.
                g.SmoothingMode = mode;
            }
        }
        /// <summary>
        /// Draws a data cell: the main value in the theme's caption color and, when present, the
        /// growth value below it in the up or down color.
        /// </summary>
        private void DrawReportFieldsData(Graphics g, iGCell curCell)
        {
            if (curCell.ColKey == "F3ID_Captions")
            {
                return;
            }
            if ((CompanyFinancialFieldInfoResponse)curCell.Row.Tag != null)
            {
                // If any cell in the row has both values, every cell of the row uses the stacked
                // layout, so main values line up across the row even where growth is missing.
                bool isFullFieldRow = IsRowHasFullFieldData(curCell.Row);
                FieldDataInfo drawableData = (FieldDataInfo)curCell.Value;
                StringFormat fieldValueFormat = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.Standard, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.NoWrap);
                SizeF fieldTextSize = g.MeasureString(drawableData.FormattedNonGrowthValue, defaultReportFieldGowthTextFont);
                // Stacked layout: a band as tall as the text, moved down by half the text height
                // minus 2 pixels. Otherwise the main value is centered in the whole cell height.
                RectangleF fieldNonGrowthRect = new RectangleF(curCell.Bounds.X,
                    isFullFieldRow ? (curCell.Bounds.Y + ((int)Math.Ceiling(fieldTextSize.Height) / 2) - 2) : curCell.Bounds.Y, curCell.Bounds.Width,
                    isFullFieldRow ? (int)Math.Ceiling(fieldTextSize.Height) : curCell.Bounds.Height);
                fieldNonGrowthRect = DrawingUtils.rtl(GlobalFlags.IsArabic, fieldNonGrowthRect, (RectangleF)curCell.Bounds);
                using (SolidBrush drawingBrush = new SolidBrush(defaultCaptionForeColor))
                {
                    TextUtils.DrawString(g, drawableData.FormattedNonGrowthValue, defaultReportFieldGowthTextFont, drawingBrush, fieldNonGrowthRect, fieldValueFormat);
                }
                if (!string.IsNullOrEmpty(drawableData.FormattedGrowthValue))
                {
                    SizeF gowthTextSize = g.MeasureString(drawableData.FormattedGrowthValue, defaultReportFieldTextFont);
                    RectangleF fieldGrowthRect = new RectangleF(curCell.Bounds.X, fieldNonGrowthRect.Bottom - 2, curCell.Bounds.Width, (int)Math.Ceiling(gowthTextSize.Height));
                    fieldGrowthRect = DrawingUtils.rtl(GlobalFlags.IsArabic, fieldGrowthRect, (RectangleF)curCell.Bounds);

                    // Positive growth takes the up color; zero and negative growth both take the
                    // down color.
                    using (SolidBrush drawingBrush = new SolidBrush(drawableData.GrowthValue > 0 ? defaultFieldTextUpForeColor : defaultFieldTextDownForeColor))
                    {
                        TextUtils.DrawString(g, drawableData.FormattedGrowthValue, defaultReportFieldTextFont, drawingBrush, fieldGrowthRect, fieldValueFormat);
                    }
                }
            }
        }
        /// <summary>
        /// True as soon as one data cell has both a main and a growth text; false when none has,
        /// including a row with no data columns.
        /// </summary>
        private bool IsRowHasFullFieldData(iGRow curRow)
        {
            foreach (iGCell curCell in curRow.Cells)
            {
                if (curCell.ColKey != "F3ID_Captions" && curCell.Value != null)
                {
                    FieldDataInfo drawableData = (FieldDataInfo)curCell.Value;
                    if (!string.IsNullOrEmpty(drawableData.FormattedNonGrowthValue) && !string.IsNullOrEmpty(drawableData.FormattedGrowthValue))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Indent for a field caption. When the field's parent row is in the grid, the parent's
        /// level indent is added to the field's own; otherwise only its own level counts. This
        /// scans every cell of the grid on each call, and it runs during painting and measuring.
        /// </summary>
        private float GetCellLeftPaddaing(CompanyFinancialFieldInfoResponse fieldInfo)
        {
            foreach (iGCell curCell in customIGrid1.Cells)
            {
                if (curCell.ColKey == "F3ID_Captions")
                {
                    CompanyFinancialFieldInfoResponse parentFieldInfo = (CompanyFinancialFieldInfoResponse)curCell.Row.Tag;
                    if (parentFieldInfo.ID == fieldInfo.Parent)
                    {
                        // Example: a level-2 field whose level-1 parent is present gets 10 + 20 =
                        // 30 pixels.
                        return GetFieldDefaultPaddingByLevel(parentFieldInfo.Level) + GetFieldDefaultPaddingByLevel(fieldInfo.Level);
                    }
                }
            }
            return GetFieldDefaultPaddingByLevel(fieldInfo.Level);
        }
        /// <summary>
        /// Ten pixels per level, so top-level fields at level 0 get no indent.
        /// </summary>
        private float GetFieldDefaultPaddingByLevel(int fieldLevel)
        {
            return fieldLevel * 10;
        }

        /// <summary>
        /// Sets or clears the hover flag on a caption cell and repaints; rows without sub fields
        /// have no button, so they are ignored.
        /// </summary>
        private void HandleCellButtonMovingState(iGCell curCell, bool movingState)
        {
            if (curCell.ColKey == "F3ID_Captions" && ((CompanyFinancialFieldInfoResponse)curCell.Row.Tag).HasSubFields)
            {
                if (curCell.Value != null && curCell.Value is FinancialFieldCaptionDrawableCellInfo)
                {
                    ((FinancialFieldCaptionDrawableCellInfo)curCell.Value).IsMouseHoverOnToggleButton = movingState;
                }
                customIGrid1.Invalidate();
            }
        }
        /// <summary>
        /// Handles a press in any column of a row by testing the pointer against that row's stored
        /// button rectangle. A press on the button flips expand state and marks the press as a
        /// button press; any other press clears that mark so the following mouse up toggles
        /// selection.
        /// </summary>
        private void HandleGridRowMouseDownState(int rowIndex, Point mousePosition, out bool doDefualt)
        {
            doDefualt = true;
            iGCell titleCell = customIGrid1.Cells[rowIndex, "F3ID_Captions"];
            CompanyFinancialFieldInfoResponse fieldinfo = (CompanyFinancialFieldInfoResponse)titleCell.Row.Tag;
            FinancialFieldCaptionDrawableCellInfo drawableCell = (FinancialFieldCaptionDrawableCellInfo)titleCell.Value;
            // Rows without sub fields never have a button, so the press is always a selection
            // press.
            if (fieldinfo.HasSubFields)
            {
                RectangleF toggleButtonRect = drawableCell.ToggleButtonRect;
                if (toggleButtonRect.Contains(mousePosition))
                {
                    // Turning off the default stops the grid from selecting the row for a button
                    // click.
                    doDefualt = false;
                    CompanyFinancialFieldInfoResponse rowTag = (CompanyFinancialFieldInfoResponse)titleCell.Row.Tag;
                    if (rowTag != null && titleCell.Value != null && titleCell.Value is FinancialFieldCaptionDrawableCellInfo)
                    {
                        // Read by HandleRowSelectionChangeState on mouse up so this click does not
                        // also add the row to the chart.
                        drawableCell.IsToggleButtonPressed = true;
                        // Expand becomes Collapse and any other state becomes Expand, so a row
                        // still in its initial state opens on its first click.
                        drawableCell.ToggleButtonPressedState = drawableCell.ToggleButtonPressedState == FinancialReportCellToggleButtonState.Expand ? FinancialReportCellToggleButtonState.Collapse : FinancialReportCellToggleButtonState.Expand;
                        HandleRowsVisibility(rowTag.ID, drawableCell.ToggleButtonPressedState);
                        // Showing or hiding rows changes the widths the content needs, so widths
                        // are measured again, frozen as minimums and the spare width is shared out
                        // again.
                        customIGrid1.Cols.AutoWidth();
                        UpdateColumnsMinimumWidth();
                        DoResize();
                    }
                }
                else if (titleCell.Value != null && titleCell.Value is FinancialFieldCaptionDrawableCellInfo)
                {
                    // A press outside the button on an expandable row is a selection press.
                    drawableCell.IsToggleButtonPressed = false;
                }
            }
            else if (titleCell.Value != null && titleCell.Value is FinancialFieldCaptionDrawableCellInfo)
            {
                drawableCell.IsToggleButtonPressed = false;
            }
        }

        /// <summary>
        /// Toggles whether the row is plotted: a newly selected row gets a random color from
        /// FinancialDataService, a deselected row gets Color.Empty, and the chart is rebuilt. Only
        /// the repaint happens when the press was on the expand button.
        /// </summary>
        private void HandleRowSelectionChangeState(iGRow curRow)
        {
            if (curRow != null && curRow.Cells["F3ID_Captions"].Value is FinancialFieldCaptionDrawableCellInfo)
            {
                FinancialFieldCaptionDrawableCellInfo drawableCell = (FinancialFieldCaptionDrawableCellInfo)curRow.Cells["F3ID_Captions"].Value;
                bool isCurrentlySelected = drawableCell.IsParentSelected;
                // Skipped after a button press so that expanding or collapsing never changes what
                // is charted.
                if (!drawableCell.IsToggleButtonPressed)
                {
                    drawableCell.IsParentSelected = !drawableCell.IsParentSelected;
                    // The color is chosen from the state before the flip: a row that was selected
                    // loses its color.
                    drawableCell.RowChartBarColor = isCurrentlySelected ? Color.Empty : FinancialDataService.Instance.GetRandomColor();
                    HandleChartSeriesData();
                }
                customIGrid1.Invalidate();
            }
        }
        /// <summary>
        /// Replaces the grid and chart with a new report. Selection is kept across reloads of the
        /// same report type and reset when the type changes. The steps after filling run in order:
        /// select rows, expand levels, remove empty rows, then fix HasSubFields for the rows that
        /// remain.
        /// </summary>
        public void LoadData(FinancialStatementReportType reportType, CompanyFinancialFieldInfoResponse[] reportFields, List<CompanyFinancialReportDataReponse> reportData)
        {
            if (IsDisposed)
            {
                return;
            }
            try
            {
                // A new report type starts with no remembered fields, so HandleSelectedFields
                // falls back to the type's default fields.
                if (reportType != currentReportType)
                {
                    currentReportType = reportType;
                    ResetObservedSelectedFields();
                }
                else
                {
                    // Records the current selection before the grid is cleared below, while the
                    // old rows still exist.
                    CollectFieldsWhichNeedToBeObserved();
                }

                this.companyFinancialReportBarChartControl1.Clear();
                customIGrid1.Rows.Clear();
                customIGrid1.Cols.Clear();
                if (reportFields != null && reportFields.Length > 0)
                {
                    // Only fields whose Category matches the requested type become rows, so one
                    // field list can serve several report types.
                    List<CompanyFinancialFieldInfoResponse> fields = reportFields.Where(curField => curField.Category == reportType).ToList();
                    FillReportFields(fields);
                    if (reportData != null)
                    {
                        FillReportData(reportData);
                    }
                    HandleSelectedFields();
                    // The most-recent-quarter report opens two levels deep; every other type opens
                    // only the top level.
                    int fieldLevelLimit = reportType == FinancialStatementReportType.MostRecentQuarter ? 1 : 0;
                    HandleFieldsExpandedState(fieldLevelLimit);
                    // Runs after selection, so rows that are removed here may already have been
                    // handed to the chart.
                    ExcludeFieldsWithEmptyData();
                    // Must follow the removal above: a parent whose children were all removed
                    // loses its button.
                    UpdateFieldsHasSubFieldsState();
                }
            }
            finally
            {
                // Runs even when filling throws, so the header height and column widths are always
                // reset; the exception still propagates because there is no catch.
                customIGrid1.Header.Rows[0].Height = 25;
                customIGrid1.Cols.AutoWidth();
                UpdateColumnsMinimumWidth();
                DoResize();
            }
        }
        /// <summary>
        /// Ignored after disposal, like the other public entry points that touch child controls.
        /// </summary>
        public void HandleNoteVisibility(bool visibilityState)
        {
            if (IsDisposed)
            {
                return;
            }
            this.labelNote.Visible = visibilityState;
        }
        /// <summary>
        /// Creates the frozen captions column first, so it has column index 0, and one row per
        /// field with a fresh caption state object. FillReportData relies on that index when it
        /// maps columns back to periods.
        /// </summary>
        private void FillReportFields(List<CompanyFinancialFieldInfoResponse> fields)
        {
            // The 50-pixel width is only a starting value; AutoWidth later measures the real width
            // through IGrid1_CustomDrawCellGetWidth.
            iGCol captionsAreaColumn = customIGrid1.AddDefaultColumn("F3ID_Captions", "", 50, false, false, false);
            captionsAreaColumn.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            captionsAreaColumn.AllowMoving = false;
            // Freezes every column up to and including the captions column, so the captions stay
            // in view while periods scroll horizontally.
            customIGrid1.FrozenArea.ColCount = captionsAreaColumn.Order + 1;
            customIGrid1.Rows.Count = fields.Count;
            for (int i = 0; i < customIGrid1.Rows.Count; i++)
            {
                // The row Tag is how every other method finds the field behind a row.
                customIGrid1.Rows[i].Tag = fields[i];
                customIGrid1.Rows[i].Cells["F3ID_Captions"].Value = new FinancialFieldCaptionDrawableCellInfo();
            }
        }
        /// <summary>
        /// Adds one 180-pixel column per period, in list order, then fills every data cell from
        /// that period's Fields dictionary keyed by field ID.
        /// </summary>
        private void FillReportData(List<CompanyFinancialReportDataReponse> reportColumnsData)
        {
            foreach (CompanyFinancialReportDataReponse curDateData in reportColumnsData)
            {
                string key = curDateData.Caption;
                // This caption marker is replaced by a translated header, chosen by whether the
                // results are preliminary.
                if (key == "F4ReportData")
                {
                    key = curDateData.IsResultsPreliminary ? TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("تواريخ  مؤقتة", 113) : TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("تاريخ", 103);
                }
                // The period ID is the column key and the period object goes into the Tag, which
                // CellDynamicFormatting reads for the Restated flag.
                iGCol reportDataColumn = customIGrid1.AddDefaultColumn(curDateData.ID, key, 180, true, false, false);
                reportDataColumn.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
                reportDataColumn.AllowMoving = false;
                reportDataColumn.Tag = curDateData;

            }
            foreach (iGRow curRow in customIGrid1.Rows)
            {
                foreach (iGCell curCell in curRow.Cells)
                {
                    if (curCell.ColKey != "F3ID_Captions")
                    {
                        CompanyFinancialFieldInfoResponse colData = (CompanyFinancialFieldInfoResponse)curRow.Tag;
                        // Column index minus one maps back to the period list because the captions
                        // column holds index 0 and the period columns were added in list order.
                        CompanyFinancialReportDataReponse reportData = reportColumnsData[curCell.Col.Index - 1];
                        string curFieldID = colData.ID;
                        // A field missing from a period gets empty value and percent strings
                        // rather than failing.
                        string val = reportData.Fields.ContainsKey(curFieldID) ? reportData.Fields[curFieldID].Value : "";
                        string percent = reportData.Fields.ContainsKey(curFieldID) ? reportData.Fields[curFieldID].Percent : "";

                        curCell.Value = new FieldDataInfo
                        {
                            NonGrowthValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(val),
                            FormattedNonGrowthValue = FinancialDataService.Instance.GetFinancailFieldFormattedValue(val, false),
                            GrowthValue = ConversionUtils.ToDouble_WithHandlingSpecificValues(percent),
                            FormattedGrowthValue = FinancialDataService.Instance.GetFinancailFieldFormattedValue(percent, true)

                        };
                        // Hides the field's direct children. It runs once per data cell, repeating
                        // the same result, and leaves child rows hidden until
                        // HandleFieldsExpandedState or a click shows them.
                        HandleRowsVisibility(curFieldID, FinancialReportCellToggleButtonState.Toggle);
                    }
                }
            }
        }
        /// <summary>
        /// Removes rows that have no non-zero value in any period. Rows are collected first and
        /// removed in reverse index order, so the collection is not changed while being enumerated
        /// and earlier indices stay valid. With no period columns every row is removed.
        /// </summary>
        private void ExcludeFieldsWithEmptyData()
        {
            List<iGRow> excludedRows = new List<iGRow>();
            foreach (iGRow curRow in customIGrid1.Rows)
            {
                if (!IsFieldHasData(curRow))
                {
                    excludedRows.Add(curRow);
                }
            }
            // Walks the list backwards so each removal leaves the indices of rows still to be
            // removed unchanged.
            for (int rowsIndex = excludedRows.Count - 1; rowsIndex >= 0; rowsIndex--)
            {
                customIGrid1.Rows.RemoveAt(excludedRows[rowsIndex].Index);
            }
        }

        /// <summary>
        /// Clears HasSubFields on fields with no child rows left in the grid, so no button is drawn
        /// for them. It changes the field response objects themselves.
        /// </summary>
        private void UpdateFieldsHasSubFieldsState()
        {
            foreach (iGRow curRow in customIGrid1.Rows)
            {
                CompanyFinancialFieldInfoResponse fieldinfo = (CompanyFinancialFieldInfoResponse)curRow.Tag;
                if (fieldinfo.HasSubFields && !IsFieldHasSubFields(fieldinfo.ID))
                {
                    // The flag is only ever turned off here, never on.
                    fieldinfo.HasSubFields = false;
                }
            }
            customIGrid1.Invalidate();
        }
        /// <summary>
        /// True when at least one row names this ID as its Parent.
        /// </summary>
        private bool IsFieldHasSubFields(string id)
        {
            foreach (iGRow curRow in customIGrid1.Rows)
            {
                CompanyFinancialFieldInfoResponse fieldinfo = (CompanyFinancialFieldInfoResponse)curRow.Tag;
                if (!string.IsNullOrEmpty(fieldinfo.Parent) && fieldinfo.Parent.Equals(id))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True when any data cell's main value is non-zero; a row of zeros or a row with no data
        /// columns counts as empty.
        /// </summary>
        private bool IsFieldHasData(iGRow curRow)
        {
            foreach (iGCell curCell in curRow.Cells)
            {
                if (curCell.ColKey != "F3ID_Captions" && ((FieldDataInfo)curCell.Value).NonGrowthValue != 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Brings observedFields in line with the grid: IDs of selected rows are added and IDs of
        /// unselected rows removed. IDs of fields not in the grid are left as they are.
        /// </summary>
        private void CollectFieldsWhichNeedToBeObserved()
        {
            foreach (iGRow curRow in customIGrid1.Rows)
            {
                if (((FinancialFieldCaptionDrawableCellInfo)curRow.Cells["F3ID_Captions"].Value).IsParentSelected)
                {
                    CompanyFinancialFieldInfoResponse fieldData = (CompanyFinancialFieldInfoResponse)curRow.Tag;
                    observedFields.Add(fieldData.ID);
                }
                else
                {
                    observedFields.Remove(((CompanyFinancialFieldInfoResponse)curRow.Tag).ID);
                }
            }
        }
        /// <summary>
        /// Selects the report type's default fields, taken from FinancialDataService, and toggles
        /// each one into the chart.
        /// </summary>
        private void HandleDefualtSelectedFields()
        {
            List<FinancialReportStaticFieldInfo> defaultFields = FinancialDataService.Instance.GetOverviewReportStaticFinancialFields(currentReportType);
            List<string> fieldsIDsToBeSelected = defaultFields.Select(field => field.ID).ToList();
            foreach (iGRow curRow in customIGrid1.Rows)
            {
                CompanyFinancialFieldInfoResponse colData = (CompanyFinancialFieldInfoResponse)curRow.Tag;
                if (fieldsIDsToBeSelected.Contains(colData.ID))
                {
                    curRow.Selected = true;
                   HandleRowSelectionChangeState(curRow);
                }
            }
        }
        /// <summary>
        /// Reselects the remembered fields: each is forced to unselected first, so the toggle in
        /// HandleRowSelectionChangeState turns it on with a new color. When none of the remembered
        /// fields is present, the defaults are used.
        /// </summary>
        private void HandleSelectedFields()
        {
            bool fieldsWasObserved = false;
            foreach (iGRow curRow in customIGrid1.Rows)
            {
                string fieldId = ((CompanyFinancialFieldInfoResponse)curRow.Tag).ID;
                if (observedFields.Contains(fieldId))
                {
                    ((FinancialFieldCaptionDrawableCellInfo)curRow.Cells["F3ID_Captions"].Value).IsParentSelected = false;
                    // Each call rebuilds the whole chart, so the chart ends up showing every
                    // reselected row.
                    HandleRowSelectionChangeState(curRow);
                    fieldsWasObserved = true;
                }
            }
            // Also reached after a change of report type, because observedFields was cleared.
            if (!fieldsWasObserved)
            {
                HandleDefualtSelectedFields();
            }
        }
        /// <summary>
        /// Forgets the remembered selection.
        /// </summary>
        private void ResetObservedSelectedFields()
        {
            observedFields.Clear();
        }
        /// <summary>
        /// Called right after AutoWidth, so each measured width becomes a floor that DoResize only
        /// ever adds to.
        /// </summary>
        private void UpdateColumnsMinimumWidth()
        {
            foreach (iGCol curCol in customIGrid1.Cols)
            {
                curCol.MinWidth = curCol.Width;
            }
        }
        /// <summary>
        /// Sum of all column minimum widths, the width the content needs.
        /// </summary>
        private int GetGridMinimumWidth()
        {
            int minimumWidth = 0;
            foreach (iGCol curCol in customIGrid1.Cols)
            {
                minimumWidth += curCol.MinWidth;
            }
            return minimumWidth;
        }
        /// <summary>
        /// Shares the grid's spare width equally among all columns on top of their minimum widths.
        /// Does nothing before any column exists.
        /// </summary>
        private void DoResize()
        {
            if (customIGrid1.Cols.Count == 0)
            {
                return;
            }
            int titleColumnWidth = customIGrid1.Width;
            if (customIGrid1.VScrollBar.Visible)
            {
                titleColumnWidth = titleColumnWidth - customIGrid1.VScrollBar.Width;
            }
            // Example: a 1000-pixel grid with no vertical scroll bar and minimums of 300, 180 and
            // 180 leaves 340 pixels, so each column gets 340 / 3 = 113 more; integer division
            // leaves the last pixel unused.
            int colAvailableWidthToFilled = (titleColumnWidth - GetGridMinimumWidth()) / customIGrid1.Cols.Count;
            foreach (iGCol curCol in customIGrid1.Cols)
            {
                curCol.Width = curCol.MinWidth + colAvailableWidthToFilled;
            }
        }
        /// <summary>
        /// Shows or hides the chart panel; the grid then takes the freed height.
        /// </summary>
        public void BarCharVisibilityChanged(bool visibilityState)
        {
            this.split.Panel1Collapsed = !visibilityState;
            // Resets the chart panel to a third of the current split height.
            this.split.SplitterDistance = split.Height / 3;
        }
        public void ShowLoading()
        {
            this.customLoadingPanel1.ShowLoadingImage();
        }
        public void HideLoading()
        {
            this.customLoadingPanel1.HideLoadingImage();
        }
        /// <summary>
        /// Attaches the symbol context menu to the grid, with an open-in-screen item and an export
        /// item; exported cell text comes from GridFinancialReportData_ExportedCellInfoRequested.
        /// </summary>
        private void InitContextMenu()
        {
            contextMenuStrip = new ContextMenuSymbolControl(175, this);
            customIGrid1.ContextMenuStrip = contextMenuStrip;
            contextMenuStrip.AddItem_OpenInScreenItem();
            contextMenuStrip.AddItem_ExportTo(false, true);
        }

        /// <summary>
        /// Always returns OtherColors.
        /// </summary>
        public TickerChartDocking.Docking.AutoLinkColor GetAutoLinkColor()
        {
            return TickerChartDocking.Docking.AutoLinkColor.OtherColors;
        }

        public string GetCompanySymbol()
        {
            return CompaySymbol;
        }

        /// <summary>
        /// No price is supplied, so the menu gets null.
        /// </summary>
        public string GetCompanyPrice()
        {
            return null;
        }

        public string GetWatchListID()
        {
            return null;
        }

        public FenvoVo.CustomControls.CustomGridControl.CustomGrid GetGrid()
        {
            return customIGrid1;
        }

        /// <summary>
        /// Does nothing.
        /// </summary>
        public void SelectWatchlist(string watchlistID)
        {
            
        }

        public List<string> GetSelectedSymbols()
        {
            return new List<string>();
        }

        /// <summary>
        /// Disposes the designer container and then the base control; the child controls were added
        /// to Controls, so the base dispose handles them.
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
