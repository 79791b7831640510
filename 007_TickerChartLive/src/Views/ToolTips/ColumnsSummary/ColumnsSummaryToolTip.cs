/*
 * Shows a small tooltip grid with the count, sum and average of the cells selected in a main grid.
 * The constructor subscribes to the main grid's selection and cell-update events, builds a caption
 * label and a two-column, three-row grid, and puts an AggregationSummary in each cell whose column
 * key is ColumnsSummaryService.DefaultColumnKey. A selection change clears those summaries and
 * rebuilds them from the selected visible cells, while a cell update passes old and new values to
 * the existing summaries. A custom foreground handler paints the captions in column 0 and the
 * formatted results in the other column. One instance is cached statically, and it unsubscribes
 * from the main grid when disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Common;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.ToolTips;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ColumnsSummary;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common.ServerLogger;
using Padding = System.Windows.Forms.Padding;

namespace TickerChartLive.Views.ToolTips.ColumnsSummary
{
    public class ColumnsSummaryToolTip : CustomToolTipBase
    {
        /// <summary>
        /// Shared cached tooltip handed out by Instance; it is replaced only after it is disposed.
        /// </summary>
        private static ColumnsSummaryToolTip _instance;
        /// <summary>
        /// Grid whose selection and cell updates feed the summaries; its events stay subscribed
        /// until this tooltip is disposed.
        /// </summary>
        private CustomGrid _mainGrid;

        private CustomLabel _captionLabel;
        private CustomGrid _grid;
        /// <summary>
        /// Text color for the row captions and the title label; it is read before InitDesigner
        /// because the label uses it there.
        /// </summary>
        private Color _grid_CaptionColor;
        /// <summary>
        /// Row captions in row order (Count, Sum, Average); index 2 also sets the column width in
        /// GetGridWidth.
        /// </summary>
        private string[] _grid_DefaultColumnCaptions;
        /// <summary>
        /// True while the last selection check found many selected rows or cells, so a drop back to
        /// a single selection clears the summaries once and not on every later selection change.
        /// </summary>
        private bool _isTitleAppear;
        
        public override ToolTipType ToolTipType
        {
            get { return ToolTipType.ColumnsSummary; }
        }

        /// <summary>
        /// While a cached instance is alive, the parent argument is not used, so the returned
        /// tooltip stays subscribed to the grid it was first created with.
        /// </summary>
        public static ColumnsSummaryToolTip Instance(CustomGrid parent)
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new ColumnsSummaryToolTip(parent);
            }
            return _instance;
        }

        public ColumnsSummaryToolTip(CustomGrid mainGrid)
        {
            _grid_CaptionColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
            _grid_DefaultColumnCaptions = new string[]
            {
                TcTextTranslation.ArabizingFormText("Count", 1),
                TcTextTranslation.ArabizingFormText("Sum", 2),
                TcTextTranslation.ArabizingFormText("Average", 3),
            };

            _mainGrid = mainGrid;
            // Both handlers are removed again in ColumnsSummaryToolTipOnDisposed; a .NET event
            // keeps a reference to its subscriber, so the main grid would otherwise keep calling
            // into this tooltip after disposal.
            _mainGrid.SelectionChanged += MainGridOnSelectionChanged;
            _mainGrid.CellDataUpdated += MainGridOnCellDataUpdated;
            IsClosedOnlyOnMouseClick = true;

            // Double buffering cuts the flicker when the grid is invalidated on each data update.
            DoubleBuffered = true;
            // This starting size is replaced at the end of InitDesigner by one taken from the
            // grid's bounds.
            var size = new Size(250, 100);
            Size = size;
            ClientSize = size;
            BackColor = Main.CurrentTheme.ColumnsSummary_Grid_BackColor;
            Alignment = ToolTipAlignment.BottomTop;

            // Order matters: InitDesigner sizes the grid, InitGrid splits that width into its two
            // columns, and only then can direction, mirroring and the first summary pass run.
            // ValidateMultiRowsSelection fills the values at once if the main grid already has a
            // multi-selection.
            InitDesigner();
            InitGrid();
            SetControlsDirection();
            UpdateLayout();
            ValidateMultiRowsSelection();

            Disposed += ColumnsSummaryToolTipOnDisposed;
        }

        private void InitDesigner()
        {
            _captionLabel = new CustomLabel();
            _grid = new CustomGrid();
            // The grid paints its own cell text through this handler, because each column is given
            // CustomDrawFlags.Foreground in InitGrid.
            _grid.CustomDrawCellForeground += GridColumnsSummaryToolTipOnCustomDrawCellForeground;
            ((ISupportInitialize) (_grid)).BeginInit();
            SuspendLayout();
            // 
            // _captionLabel
            // 
            _captionLabel.Location = new Point(5, 5);
            _captionLabel.BackColor = Color.Transparent;
            _captionLabel.LabelForeColor = _grid_CaptionColor;
            _captionLabel.TextAlign = ContentAlignment.MiddleLeft;

            _captionLabel.TabStop = false;
            _captionLabel.SetFont(Main.CurrentTheme.NormalFont.Font);
            _captionLabel.Text = TcTextTranslation.ArabizingFormText(("Security Summary"), 22);
            _captionLabel.NonResizableFont = true;
            _captionLabel.AutoSize = true;
            _captionLabel.MaximumSize = new Size(0, 21);

            // Height is capped at 21 px while the width stays free, so the auto-sized title grows
            // only sideways; the grid starts at y = 30, below it.
            _captionLabel.MaximumSize = new Size(0, 21);
            // 
            // _grid
            // 
            _grid.NonResizableFont = true;
            // Disabled, the grid only shows results and takes no clicks or selection.
            _grid.Enabled = false;
            _grid.Location = new Point(5, 30);
            // GetGridWidth reads _captionLabel.PreferredWidth, so the label must be set up before
            // this line. The height fits exactly the three rows that InitGrid adds.
            _grid.Size = new Size(GetGridWidth(), _grid.DefaultRow.Height * 3);
            _grid.RowHeader.Visible = false;
            _grid.Header.Visible = false;
            _grid.HotTracking = true;
            _grid.LayoutObject.Flags = iGLayoutFlags.MergeSensitivity |
                                       iGLayoutFlags.FullRowSelect |
                                       iGLayoutFlags.FullColSelect;
            _grid.SelCellsForeColor = Color.Empty;
            _grid.SelCellsForeColorNoFocus = Color.Empty;
            _grid.ShowHLastRowLine = false;
            _grid.ShowHorizontalGridlines = true;
            _grid.ShowVerticalGridlines = true;
            _grid.SingleClickEdit = false;
            _grid.TreeCol = null;
            _grid.BorderWidth = 1;
            _grid.BorderStyle = iGBorderStyle.Flat;
            _grid.BorderColor = Main.CurrentTheme.Grid_BorderColor;
            _grid.BackColor = Main.CurrentTheme.Grid_BackColor;
            _grid.ForeColor = Main.CurrentTheme.Grid_ForeColor;
            _grid.GroupRowColor = _grid.HorizontalGridlinesColor;
            _grid.GridLines.ExtendMode = iGGridLinesMode.CellsArea;
            _grid.FollowGlobalSettings = false;
            _grid.GridLines.VerticalLastCol.Width = 0;
            // Selection colors are cleared here and in the lines around, so the summary cells keep
            // the colors drawn by the custom draw handler.
            _grid.SelectionMode = iGSelectionMode.One;
            _grid.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            _grid.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            _grid.HorizontalLastRowColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            _grid.Grid_Selection_BackColor = Color.Empty;
            // 
            // ColumnsSimmaryToolTip
            // 
            Size = new Size(this._grid.Width + 10, this._grid.Bottom + 7);
            Controls.Add(_captionLabel);
            Controls.Add(_grid);
            ((ISupportInitialize) (_grid)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// The grid is two columns, each sized to the "Average" caption plus 8%, but never narrower
        /// than the title label. For example, a caption 40 px wide gives ceil(43.2) = 44 and a
        /// width of 88 unless the label is wider.
        /// </summary>
        private int GetGridWidth()
        {
            Size size = TextRenderer.MeasureText(_grid_DefaultColumnCaptions[2], Main.CurrentTheme.NormalFont.Font);
            return Math.Max((int) (Math.Ceiling((size.Width*1.08f))) * 2, _captionLabel.PreferredWidth);
        }

        private void SetControlsDirection()
        {
            // Right-to-left layout is applied only for Arabic; otherwise the designer layout stays
            // as built.
            if (!GlobalFlags.IsArabic)
                return;

            RightToLeft = RightToLeft.Yes;
            _grid.RightToLeft = RightToLeft.Yes;
            _captionLabel.RightToLeft = RightToLeft.Yes;
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            // Runs after SetControlsDirection and swaps the positions of the grid and label for
            // the right-to-left layout.
            ControlMirroringUtils.MirrorControls(new Control[] {_grid, _captionLabel});
        }

        #region ToolTip Virtual function's region

        /// <summary>
        /// No extra work is needed when shown, because the values are kept current by the main
        /// grid's events.
        /// </summary>
        public override void HandleToolTipOnShown()
        {
            return;
        }

        public override void HandleToolTipBeforeShown()
        {
            return;
        }

        #endregion ToolTip Virtual function's region

        #region Private functions
        private void InitGrid()
        {
            // Clearing first means a rebuild starts from exactly two columns and three rows,
            // whatever was there before.
            _grid.Cols.Clear();
            _grid.Rows.Clear();
            for (int i = 0; i<2; i++)
            {
                // Each column gets half the grid width set in InitDesigner; the key and text are
                // not shown, since the draw handler paints all text.
                _grid.AddDefaultColumn("DefaultColomnKey" + (i + 1), "Default column text" + (i + 1), _grid.Width/2, false).CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            }

            for (int i = 0; i < 3; i++)
            {
                _grid.Rows.Add().Key = "riw/" + (i + 1);
            }
            
            // The aggregation for each cell is chosen by its row key, and a summary is stored only
            // in cells whose column key is DefaultColumnKey. FirstColumnRowKey gives Count,
            // SecondColumnRowKey gives Sum, and every other row gives Average.
            foreach (iGCell cell in _grid.Cells)
            {
                if (cell.RowKey == ColumnsSummaryService.FirstColumnRowKey)
                {
                    if (cell.ColKey == ColumnsSummaryService.DefaultColumnKey)
                    {
                        cell.Value = new AggregationSummary(_mainGrid, cell);
                        var unAuthorizedfield = (AggregationSummary)cell.Value;
                        // Each summary is marked authorized when it is created.
                        unAuthorizedfield.IsAuthorized = true;
                        unAuthorizedfield.AggregationFunction = AggregationFunctions.Count;
                    }
                }
                else if(cell.RowKey == ColumnsSummaryService.SecondColumnRowKey)
                {
                    if (cell.ColKey == ColumnsSummaryService.DefaultColumnKey)
                    {
                        cell.Value = new AggregationSummary(_mainGrid, cell);
                        var unAuthorizedfield = (AggregationSummary)cell.Value;
                        unAuthorizedfield.IsAuthorized = true;
                        unAuthorizedfield.AggregationFunction = AggregationFunctions.Sum;
                    }
                }
                else if (cell.ColKey == ColumnsSummaryService.DefaultColumnKey)
                {
                    cell.Value = new AggregationSummary(_mainGrid, cell);
                    var unAuthorizedfield = (AggregationSummary)cell.Value;
                    unAuthorizedfield.IsAuthorized = true;
                    unAuthorizedfield.AggregationFunction = AggregationFunctions.Average;
                }
            }
        }
        #endregion Private functions

        #region Events Handlers

        /// <summary>
        /// Errors while unsubscribing are logged and not rethrown, so disposal of the tooltip
        /// finishes anyway.
        /// </summary>
        private void ColumnsSummaryToolTipOnDisposed(object sender, EventArgs e)
        {
            try
            {
                _mainGrid.SelectionChanged -= MainGridOnSelectionChanged;
                _mainGrid.CellDataUpdated -= MainGridOnCellDataUpdated;
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }


        void MainGridOnSelectionChanged(object sender, EventArgs e)
        {
            ValidateMultiRowsSelection();
        }

        private void MainGridOnCellDataUpdated(object sender, iGCellDataUpdatedEventArgs e)
        {
             // Updates in hidden rows are ignored, which matches CalculateSelectedCellsData
             // skipping hidden rows.
             if (!_mainGrid.Rows[e.RowIndex].Visible)
                    return;
            foreach (iGCell cell in _grid.Cells)
            {
                // Cells in column index 0 hold only captions; only the value cells carry
                // AggregationSummary instances.
                if (cell.ColIndex != 0)
                {
                    // A column that supports only counting feeds just the Count summary. Its
                    // updates skip Sum and Average, so those never see values that cannot be
                    // summed.
                    if (ColumnsSummaryService.Instance.IsColumnOnlyWithCountSummary(_mainGrid.Cells[e.RowIndex, e.ColIndex].ColKey)
                        && ((AggregationSummary)cell.Value).AggregationFunction != AggregationFunctions.Count)
                        continue;
                    object oldValue = e.OldValue;
                    object value = e.NewValue;
                    ((AggregationSummary)cell.Value).Update(_mainGrid.Cells[e.RowIndex, e.ColIndex],oldValue, value);
                }

            }
            // A redraw is needed because the painted text is read from the summaries only inside
            // the custom draw handler.
            _grid.Invalidate();
        }
        
        private Font _messageFont
        {
            get { return Main.CurrentTheme.NormalFont.Font; }
        }

        /// <summary>
        /// Under the font controller's custom settings, numbers use the same font as the captions;
        /// otherwise the controller derives a number font from that font.
        /// </summary>
        private Font _numberFont
        {
            get
            {
                if (clsFontController.Instance().IsCustomSettings())
                    return _messageFont;
                else
                    return clsFontController.Instance().NumberFont(_messageFont);
            }
        }


        private void GridColumnsSummaryToolTipOnCustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            iGCell cell = _grid.Cells[e.RowIndex, e.ColIndex];
            Rectangle rectangle = e.Bounds;
            StringFormat stringFormat;
            // Rows alternate background colors: rows 0 and 2 use BackColor1 and row 1 uses
            // BackColor2. The fill is drawn before any text, so the text stays on top.
            if (e.RowIndex % 2 == 0)
            {
                using (var defaultColumnsSelected_brush = new SolidBrush(Main.CurrentTheme.Grid_DefaultColumnBackColor1))
                {
                    e.Graphics.FillRectangle(defaultColumnsSelected_brush, rectangle);
                }
            }
            else
            {
                using (var defaultColumnsSelected_brush = new SolidBrush(Main.CurrentTheme.Grid_DefaultColumnBackColor2))
                {
                    e.Graphics.FillRectangle(defaultColumnsSelected_brush, rectangle);
                }
            }

            StringFormatUtil.StringFormatType stringFormatType = StringFormatUtil.StringFormatType.NoWrap;
            StringAlignment stringAlignment1 = StringAlignment.Near;
            StringAlignment stringAlignment2 = StringAlignment.Center;
            
                // Captions are left-aligned (Near) and centered vertically; under Arabic they also
                // draw right to left.
                stringFormat = StringFormatUtil.GetStringFormat(stringFormatType, stringAlignment1, stringAlignment2,
                    GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);
            
            // Column 0 shows the caption with the same index as the row: row 0 Count, row 1 Sum,
            // row 2 Average.
            if (e.RowIndex == 0 && cell.ColIndex == 0)
            {
                using (var brush = new SolidBrush(_grid_CaptionColor))
                {
                    e.Graphics.DrawString(_grid_DefaultColumnCaptions[0], _messageFont, brush,rectangle, stringFormat);
                }
            }
            else if (e.RowIndex == 1 && cell.ColIndex == 0)
            {
                using (var brush = new SolidBrush(_grid_CaptionColor))
                {
                    e.Graphics.DrawString(_grid_DefaultColumnCaptions[1], _messageFont, brush, rectangle, stringFormat);
                }
            }
            else if (e.RowIndex == 2 && cell.ColIndex == 0)
            {
                using (var brush = new SolidBrush(_grid_CaptionColor))
                {
                    e.Graphics.DrawString(_grid_DefaultColumnCaptions[2], _messageFont, brush, rectangle, stringFormat);
                }
            }

            // custom draw the cells
            if (cell.ColIndex != 0)
            {
                // The value column shows the summary's formatted result without its caption,
                // centered both ways in the number font.
                string text = ((AggregationSummary)cell.Value).CalculatedValue.FormattedValueWithoutCaption;
                StringFormatUtil.StringFormatType stringFormatType3 = StringFormatUtil.StringFormatType.NoWrap;
                StringAlignment stringAlignment3 = StringAlignment.Center;
                StringAlignment stringAlignment4 = StringAlignment.Center;
                StringFormat stringFormat2 = StringFormatUtil.GetStringFormat(
                    stringFormatType3, stringAlignment3, stringAlignment4,
                    GlobalFlags.IsArabic
                        ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft
                        : StringFormatFlags.NoWrap);
                using (var brush = new SolidBrush(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor))
                {
                    e.Graphics.DrawString(
                        text, _numberFont, brush, e.Bounds, stringFormat2);
                }
            }
        }

        /// <summary>
        /// With many rows or cells selected, every summary is cleared, switched to multi-select
        /// mode and rebuilt from the selection. After a switch back to a single selection, the
        /// summaries are cleared and rebuilt only once, guarded by _isTitleAppear.
        /// </summary>
        private void ValidateMultiRowsSelection()
        {
            if (ColumnsSummaryService.HasManySelectedRowsOrCells(_mainGrid))
            {
                _isTitleAppear = true;
                foreach (iGCell cell in _grid.Cells)
                {
                    if (cell.ColKey == ColumnsSummaryService.DefaultColumnKey)
                    {
                        var field = (AggregationSummary)cell.Value;
                        field.Clear();
                        field.InMultiSelectMode = true;
                    }
                }

                CalculateDataForAllCells();
            }
            else
            {
                if (_isTitleAppear)
                {
                    _isTitleAppear = false;
                    foreach (iGCell cell in _grid.Cells)
                    {
                        if (cell.ColKey == ColumnsSummaryService.DefaultColumnKey)
                        {
                            var field = (AggregationSummary) cell.Value;
                            field.Clear();
                        }
                    }
                    CalculateDataForAllCells();
                }
            }
        }

        /// <summary>
        /// Only summaries with an aggregation other than None are rebuilt, and only when the main
        /// grid is not in RowMode; in RowMode the summaries stay as they were left by the caller's
        /// Clear.
        /// </summary>
        private void CalculateDataForAllCells()
        {
            foreach (iGCell cell in _grid.Cells)
            {
                if(cell.ColKey == ColumnsSummaryService.DefaultColumnKey)
                    if(((AggregationSummary)cell.Value).AggregationFunction != AggregationFunctions.None)
                    {
                        if (!_mainGrid.RowMode)
                        {
                            CalculateSelectedCellsData(cell);
                        }
                    }
            }
        }
        
        /// <summary>
        /// Adds every selected visible cell of the main grid to one summary, then redraws. For
        /// example, three selected cells from a count-only column and two from an ordinary column
        /// add 5 cells to Count but only 2 to Sum and to Average.
        /// </summary>
        private void CalculateSelectedCellsData(iGCell cell)
        {
            var field = ((AggregationSummary)cell.Value);
            foreach (iGCell mainGridCell in _mainGrid.SelectedCells)
            {
                if (!mainGridCell.Row.Visible)
                    continue;


                if (ColumnsSummaryService.Instance.IsColumnOnlyWithCountSummary(mainGridCell.ColKey))
                {
                    if(field.AggregationFunction == AggregationFunctions.Count) 
                        field.Add(mainGridCell, mainGridCell.Value);
                }
                else
                {
                    field.Add(mainGridCell, mainGridCell.Value);
                }
            }
            _grid.Invalidate();
        }
    }
        #endregion Events Handlers
}
