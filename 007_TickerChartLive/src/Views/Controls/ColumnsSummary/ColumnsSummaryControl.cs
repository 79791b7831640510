/*
 * A user control that shows a strip of aggregate cells (sum, count, average, min, max) under a
 * data grid, with one summary column per data-grid column and as many rows as the properties ask
 * for. Each summary cell holds an AggregationSummary that is fed the values of the visible rows in
 * its column. While the control is visible, handlers on the data grid add, remove or update those
 * values as rows change, hide or go away, and the paint handler keeps widths, order, frozen
 * columns and scroll position in step. Clicking a cell opens a menu that picks the function, and
 * the choice is written back into the properties' SummaryCells so a later load rebuilds it.
 * BeginUpdate and EndUpdate bracket batch loads: single-cell updates are ignored in between and
 * everything is recomputed once at the end.
 */
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomControls.EventLessControls;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ColumnsSummary;
using TickerChartLive.Services.ConditionalFormatting;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Controls.ColumnsSummary
{
    public class ColumnsSummaryControl : UserControl
    {
        /// <summary>
        /// Raised by the cell-settings menu item with the row index and column key of the last
        /// pressed cell, so the host can edit that summary cell's settings.
        /// </summary>
        public delegate void SummmayCellSettingsEventHandler(int rowIndex, string colKey);
        public event SummmayCellSettingsEventHandler SummaryCellSettingsOnClick;

        /// <summary>
        /// Raised by the close menu item; the control does not hide itself, so hiding or removing
        /// it is left to the subscriber.
        /// </summary>
        public delegate void CloseColumnsSummaryEventHandler();
        public event CloseColumnsSummaryEventHandler CloseColumnsSummary;

        public delegate void ColumnsSummarySettingsEventHandler();

        // set the default font
        private Font mDefaultFont = ObtaRia.Main.CurrentTheme.SmallFont.Font;

        /// <summary>
        /// Message painted by LblMessage_Paint on the overlay label, which is shown only while
        /// every summary cell has no aggregation function.
        /// </summary>
        private string mNoAggregationFunctionText =
            TcTextTranslation.ArabizingFormText("يختار وظيفة التراكم", 13);

        /// <summary>
        /// Column keys in this list are treated as non-summary columns: their cells are not
        /// custom-drawn, the cursor stays an arrow over them, and the context menu is cancelled
        /// when one of them is pressed.
        /// </summary>
        private readonly List<string> mRadioButtonColumnsNames = new List<string>();

        /// <summary>
        /// Pixel gap used in two places: between the caption and value text, and between the
        /// content area and the drop-down arrow in a hovered cell.
        /// </summary>
        private int mSpaceBetweenTextAndImage = 3;

        /// <summary>
        /// Arrow drawn at the edge of the hovered cell; its width and height also size the box and
        /// content rectangles in the draw handler.
        /// </summary>
        private readonly Image mDropDownImage = ObtaRia.Main.CurrentTheme.DatePicker_ShowDropDownImage;

        /// <summary>
        /// Current settings object; besides being read, it is rewritten by UpdateUsedAggregaters
        /// (SummaryCells) and UpdateColumnsSummaryCells (entries for missing columns), so the
        /// object the host passed in reflects the functions the user picks.
        /// </summary>
        private clsColumnsSummaryProperties mcolumnsSummaryProperties;

        /// <summary>
        /// Assigning this property rebuilds the whole summary grid through LoadSummary, so every
        /// cell's totals are recomputed from the data grid.
        /// </summary>
        public clsColumnsSummaryProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties(value); }
        }

        private clsColumnsSummaryProperties GetProperties()
        {
            return mcolumnsSummaryProperties;
        }

        /// <summary>
        /// The field must be stored before LoadSummary runs, because LoadSummary reads the row
        /// count, row height and saved cells from it.
        /// </summary>
        private void SetProperties(clsColumnsSummaryProperties properties)
        {
            mcolumnsSummaryProperties = properties;
            LoadSummary();
        }

        private bool mIsAuthorized;
        /// <summary>
        /// The flag is pushed into each existing cell's AggregationSummary here, and
        /// SetAggregationSummaryToAllCells copies the stored value into newly built cells, so
        /// current and rebuilt cells both carry it.
        /// </summary>
        public bool IsAuthorized
        {
            get { return mIsAuthorized; }
            set
            {
                mIsAuthorized = value;
                // The cast needs every cell value to be an AggregationSummary; the constructor's
                // LoadSummary builds them before any caller can reach this setter.
                foreach (iGCell cell in gridColumnsSummary.Cells)
                {
                    ((AggregationSummary) cell.Value).IsAuthorized = value;
                }
            }
        }

        /// <summary>
        /// Default text colour read once when the control is created; it is used for the overlay
        /// message, blank values and default-formatted cells.
        /// </summary>
        private Color grid_Text_Color =
            ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

        /// <summary>
        /// The grid being summarised: it supplies columns, rows and values, and the control
        /// subscribes to its events while visible.
        /// </summary>
        private readonly CustomGrid mDataGrid;

        private CustomPanel pnlgridColumnsSummaryTopBorder;
        /// <summary>
        /// The summary grid, a CustomGrid subclass whose row-height recalculation also resizes this
        /// control to fit its rows.
        /// </summary>
        private GridColumnsSummary gridColumnsSummary;
        /// <summary>
        /// Overlay that covers the grid and paints the no-function message while the mouse is away
        /// from the grid.
        /// </summary>
        private EventLessCustomLabel lblGridDesignMessage;
        /// <summary>
        /// Filler strip on the scroll-bar side, turned on when the data grid shows a vertical
        /// scroll bar so the summary columns keep the same usable width.
        /// </summary>
        private CustomPanel pnlGridRight;
        private CustomPanel pnlgridColumnsSummaryBottomBorder;

        /// <summary>
        /// Cell under the mouse, used to draw the drop-down box; set on mouse move and cleared on
        /// mouse enter and leave.
        /// </summary>
        private iGCell mLastHoveredCell;
        /// <summary>
        /// Cell on which a mouse button last went down; the context menu, its item handlers and the
        /// settings event all act on this cell.
        /// </summary>
        private iGCell mLastMouseDownCell;

        /// <summary>
        /// True while totals come from a multi-row selection instead of all visible rows; it also
        /// switches the grid's background colour.
        /// </summary>
        private bool mIsInMultiSelectMode;

        /// <summary>
        /// Images for conditional formatting, with the three direction arrows first and the grid
        /// icons after them, matching the offset mcUsableImages.
        /// </summary>
        private List<Image> mGridImageList;

        /// <summary>
        /// While true, the mouse-leave handler returns at once, so the overlay label does not cover
        /// the grid under an open menu.
        /// </summary>
        private bool mIsMenuOpen;

        private IContainer components;

        #region CONSTRUCTORS

        /// <summary>
        /// Order matters: child controls must exist before mirroring and LoadSummary, and data-grid
        /// event subscriptions wait for the Load and VisibleChanged events.
        /// </summary>
        public ColumnsSummaryControl(CustomGrid dataGrid)
        {
            // Default properties so LoadSummary has a row count and row height before the host
            // assigns its own Properties.
            mcolumnsSummaryProperties = new clsColumnsSummaryProperties();

            mDataGrid = dataGrid;

            InitializeComponent();

            InitDesigner();

            UpdateLayout();

            // Builds columns, rows and AggregationSummary cell values at once, so IsAuthorized and
            // the draw handlers always find cell values to cast.
            SetProperties(mcolumnsSummaryProperties);
            InitContextMenu();

            // The conditional-image lookup relies on this fill order, arrows first and then the
            // grid icons.
            FillIGridImageList();

            // VisibleChanged is hooked only after Load, so visibility changes during construction
            // do not attach data-grid handlers.
            Load += cntrl_ColumnsSummary_Load;
        }

        private void cntrl_ColumnsSummary_Load(object sender, EventArgs e)
        {
            // From here on each change of visibility detaches, and when visible reattaches, the
            // data-grid handlers and reloads the summary.
            VisibleChanged += OnVisibleChanged;
            // Copies row-header size and gridline colours once the data grid is known to be laid
            // out, so summary columns start at the same x position.
            SetTotalGridDefaultProperties();
        }

        /// <summary>
        /// Builds the child controls in designer style, with layout suspended and the grid inside
        /// BeginInit/EndInit while its properties are set.
        /// </summary>
        private void InitDesigner()
        {
            pnlgridColumnsSummaryTopBorder = new CustomPanel();
            gridColumnsSummary = new GridColumnsSummary();
            lblGridDesignMessage = new EventLessCustomLabel();
            pnlGridRight = new CustomPanel();
            pnlgridColumnsSummaryBottomBorder = new CustomPanel();

            // Wiring for custom drawing, hover tracking, opening the menu, tooltips and blocking
            // row resize.
            gridColumnsSummary.CustomDrawRowHdrForeground += GridColumnsSummaryOnCustomDrawRowHdrForeground;
            gridColumnsSummary.CellMouseDown += GridColumnsSummaryOnCellMouseDown;
            gridColumnsSummary.CellMouseMove += GridColumnsSummaryOnCellMouseMove;
            gridColumnsSummary.CustomDrawCellForeground += GridColumnsSummaryOnCustomDrawCellForeground;
            gridColumnsSummary.MouseEnter += GridColumnsSummaryOnMouseEnter;
            gridColumnsSummary.MouseLeave += GridColumnsSummaryOnMouseLeave;
            gridColumnsSummary.RequestCellToolTipText += GridColumnsSummaryOnRequestCellToolTipText;
            gridColumnsSummary.RequestRowResize += GridColumnsSummaryOnRequestRowResize;

            ((ISupportInitialize) gridColumnsSummary).BeginInit();

            SuspendLayout();
            // 
            // pnlgridColumnsSummaryTopBorder
            // 
            pnlgridColumnsSummaryTopBorder.Dock = DockStyle.Top;
            // One-pixel strips above and below the grid serve as borders in the header colour.
            pnlgridColumnsSummaryTopBorder.Height = 1;
            pnlgridColumnsSummaryTopBorder.BackColor =
                Main.CurrentTheme.ColumnsSummary_Header_BackColor;


            // 
            // gridColumnsSummary
            // 
            gridColumnsSummary.BorderStyle = iGBorderStyle.None;
            gridColumnsSummary.Dock = DockStyle.Fill;
            gridColumnsSummary.Header.Height = 25;
            gridColumnsSummary.SingleClickEdit = true;
            gridColumnsSummary.Name = "gridColumnsSummary";
            gridColumnsSummary.SelCellsForeColor = Color.Empty;
            gridColumnsSummary.SelCellsForeColorNoFocus = Color.Empty;
            // Both scroll bars stay hidden; the horizontal position is driven from the data grid
            // through OnHScrollBarValueChanged instead.
            gridColumnsSummary.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
            gridColumnsSummary.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
            gridColumnsSummary.HScrollBar.Enabled = false;
            gridColumnsSummary.SelectionMode = iGSelectionMode.Cell;
            gridColumnsSummary.GridLines.ExtendMode = iGGridLinesMode.ExtendedSheet;
            gridColumnsSummary.BackColor = Main.CurrentTheme.ColumnsSummary_Grid_BackColor;
            // 
            // pnlGridRight
            // 
            pnlGridRight.Dock = GlobalFlags.IsArabic ? DockStyle.Left : DockStyle.Right;
            pnlGridRight.Width = 17;
            pnlGridRight.BackColor = Main.CurrentTheme.ColumnsSummary_Grid_BackColor;
            pnlGridRight.Visible = false;
            // 
            // pnlgridColumnsSummaryBottomBorder
            // 
            pnlgridColumnsSummaryBottomBorder.Dock = DockStyle.Bottom;
            pnlgridColumnsSummaryBottomBorder.Height = 1;
            pnlgridColumnsSummaryBottomBorder.BackColor =
                Main.CurrentTheme.ColumnsSummary_Header_BackColor;

            // 
            // lblGridDesignMessage
            // 
            lblGridDesignMessage.BackColor = Main.CurrentTheme.ColumnsSummary_Grid_BackColor;
            lblGridDesignMessage.Dock = DockStyle.Fill;
            lblGridDesignMessage.Height = gridColumnsSummary.Height;
            lblGridDesignMessage.Paint += LblMessage_Paint;
            lblGridDesignMessage.Visible = false;

            // Add Controls
            Controls.Add(gridColumnsSummary);
            Controls.Add(pnlGridRight);
            Controls.Add(lblGridDesignMessage);
            Controls.Add(pnlgridColumnsSummaryTopBorder);
            Controls.Add(pnlgridColumnsSummaryBottomBorder);

            ((ISupportInitialize) gridColumnsSummary).EndInit();
            ResumeLayout(false);
        }

        #region Set Total Grid Default Properties 

        /// <summary>
        /// Called from the Load handler: column headers are hidden, since the data grid already
        /// shows them, and the row header copies the data grid's so both grids' columns begin at
        /// the same x.
        /// </summary>
        private void SetTotalGridDefaultProperties()
        {
            gridColumnsSummary.Header.Visible = false;
            gridColumnsSummary.RowHeader.Visible = mDataGrid.RowHeader.Visible;
            gridColumnsSummary.RowHeader.Width = mDataGrid.RowHeader.Width;
            gridColumnsSummary.UseSelectionCustomSettings = false;
            gridColumnsSummary.ShowVerticalGridlines = true;
            gridColumnsSummary.ShowHorizontalGridlines = true;
            gridColumnsSummary.ShowHLastRowLine = false;
            gridColumnsSummary.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            gridColumnsSummary.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            gridColumnsSummary.HorizontalLastRowColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
        }

        #endregion Set Total Grid Default Properties      

        /// <summary>
        /// Only in Arabic mode, mirrors the grid, top border and overlay label; the other panels
        /// are placed by the dock choices in InitDesigner.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;
            ControlMirroringUtils.MirrorControls(
                    new Control[] { gridColumnsSummary, pnlgridColumnsSummaryTopBorder, lblGridDesignMessage },
                    false, false);
        }

        #endregion CONSTRUCTORS

        #region Empty Columns Summary Handlers

        /// <summary>
        /// Draws the no-function message centred and unwrapped within the label's clip rectangle.
        /// </summary>
        private void LblMessage_Paint(object sender, PaintEventArgs e)
        {
            var stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DefaultCenter,
                StringAlignment.Center, StringAlignment.Center, StringFormatFlags.NoWrap);
            using (var txtBrush = new SolidBrush(grid_Text_Color))
            {
                e.Graphics.DrawString(mNoAggregationFunctionText, mDefaultFont, txtBrush, e.ClipRectangle,
                    stringFormat);
            }
        }

        #endregion Empty Columns Summary Handlers

        #region SCROLLING Handlers

        /// <summary>
        /// Copies the data grid's horizontal position so summary columns scroll in step even though
        /// the summary's own bar is hidden and disabled.
        /// </summary>
        private void OnHScrollBarValueChanged(object sender, EventArgs eventArgs)
        {
            gridColumnsSummary.HScrollBar.Value = mDataGrid.HScrollBar.Value;
        }

        /// <summary>
        /// Runs on every data-grid paint and re-syncs frozen columns, gridlines, filler panel,
        /// widths, visibility, order and scroll position; it does nothing while the two grids have
        /// different column counts, because the index-based copies below would not line up.
        /// </summary>
        private void OnDataGridPaint(object sender, PaintEventArgs e)
        {
            try
            {
                if (gridColumnsSummary.Cols.Count == mDataGrid.Cols.Count)
                {
                    if (gridColumnsSummary.FrozenArea.ColCount != mDataGrid.FrozenArea.ColCount)
                    {
                        gridColumnsSummary.FrozenArea.ColCount = mDataGrid.FrozenArea.ColCount;
                    }

                    if (!gridColumnsSummary.ShowHorizontalGridlines)
                    {
                        gridColumnsSummary.ShowHorizontalGridlines = true;
                    }

                    // When the data grid has a vertical scroll bar the filler panel is shown to
                    // take up matching width on the summary side.
                    if (mDataGrid.VScrollBar.Visible)
                    {
                        pnlGridRight.Visible = true;
                    }

                    // Exceptions from any of these steps are logged instead of thrown, so they do
                    // not propagate out of the data grid's Paint event.
                    UpdateTotalGridColumnsWidth();
                    OnColOrderChanged(null, null);
                    OnHScrollBarValueChanged(null, null);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Matches columns by index, which relies on InitTotalGridColumns having built the summary
        /// in the data grid's column order; hidden summary columns are skipped, and Update runs
        /// once only if a width changed, e.g. data column 2 resized from 80 to 120 sets summary
        /// column 2 to 120 and repaints once.
        /// </summary>
        private void UpdateTotalGridColumnsWidth()
        {
            var change = false;
            for (var i = 0; i < mDataGrid.Cols.Count; ++i)
            {
                if (gridColumnsSummary.Cols[i].Visible &&
                    gridColumnsSummary.Cols[i].Width != mDataGrid.Cols[i].Width)
                {
                    gridColumnsSummary.Cols[i].Width = mDataGrid.Cols[i].Width;
                    change = true;
                }
            }

            if (change)
            {
                gridColumnsSummary.Update();
            }
        }

        #endregion SCROLLING Handlers

        #region Columns Logic Handlers
        /// <summary>
        /// Also called with null arguments from the paint handler and InitTotalGridColumns, so it
        /// never reads e; the count check keeps the index loops inside the summary's columns, and
        /// visibility is copied before Order so both grids show the same columns in the same
        /// positions.
        /// </summary>
        private void OnColOrderChanged(object sender, iGColOrderChangedEventArgs e)
        {
            if (gridColumnsSummary.Cols.Count != mDataGrid.Cols.Count)
                return;

            for (var i = 0; i < mDataGrid.Cols.Count; i++)
            {
                if (gridColumnsSummary.Cols[i].Visible != mDataGrid.Cols[i].Visible)
                    gridColumnsSummary.Cols[i].Visible = mDataGrid.Cols[i].Visible;
            }

            for (int i = 0; i < mDataGrid.Cols.Count; i++)
            {
                gridColumnsSummary.Cols[i].Order = mDataGrid.Cols[i].Order;
            }
        }

        /// <summary>
        /// Removes the summary column at the same index, keeping index-based matching aligned;
        /// saved settings for that column are dropped by UpdateColumnsSummaryCells on the next
        /// load.
        /// </summary>
        private void OnColsRemoved(object sender, iGColRemoveEventArgs e)
        {
            gridColumnsSummary.Cols.RemoveAt(e.ColIndex);
        }

        /// <summary>
        /// A new data-grid column triggers a full rebuild, because summary columns are only ever
        /// created in InitTotalGridColumns.
        /// </summary>
        private void OnColsAdded(object sender, iGColAddEventArgs e)
        {
            LoadSummary();
        }

        #endregion Columns Logic Handlers

        #region Grid Events Handlers
        /// <summary>
        /// Entering the grid hides the overlay so cells can be clicked, and clears the hover so no
        /// stale drop-down box is drawn.
        /// </summary>
        void GridColumnsSummaryOnMouseEnter(object sender, EventArgs eventArgs)
        {
            lblGridDesignMessage.Visible = false;
            mLastHoveredCell = null;
            gridColumnsSummary.Invalidate();
        }

        /// <summary>
        /// Skipped while the menu is open; otherwise resets cursor and hover and shows the overlay
        /// only when no cell has a function. It is also called directly with nulls after loads and
        /// menu actions to refresh the overlay.
        /// </summary>
        void GridColumnsSummaryOnMouseLeave(object sender, EventArgs eventArgs)
        {
            if (mIsMenuOpen) return;

            gridColumnsSummary.Cursor = Cursors.Arrow;
            lblGridDesignMessage.Visible = IsEveryCellHasNoneAggrgation();
            lblGridDesignMessage.BringToFront();
            mLastHoveredCell = null;
            gridColumnsSummary.Invalidate();
        }

        /// <summary>
        /// Also true for a grid with no cells, since All over an empty sequence returns true, so a
        /// grid with zero rows shows the overlay message.
        /// </summary>
        private bool IsEveryCellHasNoneAggrgation()
        {
            return
                gridColumnsSummary.Cells.Cast<iGCell>().All(
                    cell => ((AggregationSummary) cell.Value).AggregationFunction == AggregationFunctions.None);
        }

        // handle mouse move to change Cursor style
        private void GridColumnsSummaryOnCellMouseMove(object sender, iGCellMouseMoveEventArgs e)
        {
            // The whole grid is invalidated on every move so the previously hovered cell's box is
            // erased as well.
            mLastHoveredCell = gridColumnsSummary.Cells[e.RowIndex, e.ColIndex];

            if (mRadioButtonColumnsNames.Contains(mLastHoveredCell.ColKey))
            {
                gridColumnsSummary.Cursor = Cursors.Arrow;
            }
            else
            {
                gridColumnsSummary.Cursor = Cursors.Hand;
            }

            gridColumnsSummary.Invalidate();
        }

        /// <summary>
        /// Keeps the row-header width equal to the data grid's during painting and suppresses
        /// default header drawing, leaving that area blank.
        /// </summary>
        private void GridColumnsSummaryOnCustomDrawRowHdrForeground(object sender,
            iGCustomDrawRowHdrForegroundEventArgs e)
        {
            if (gridColumnsSummary.RowHeader.Width != mDataGrid.RowHeader.Width)
            {
                gridColumnsSummary.RowHeader.Width = mDataGrid.RowHeader.Width;
            }

            e.DoDefault = false;
        }

        /// <summary>
        /// The left button opens the menu explicitly; because the menu is also the grid's
        /// ContextMenuStrip, a right-click opens it through WinForms, and both routes pass through
        /// the Opening handler that reads this cell.
        /// </summary>
        private void GridColumnsSummaryOnCellMouseDown(object sender, iGCellMouseDownEventArgs e)
        {
            mLastMouseDownCell = gridColumnsSummary.Cells[e.RowIndex, e.ColIndex];

            if (e.Button == MouseButtons.Left)
            {
                _ContextMenu.Show(gridColumnsSummary, e.MousePos);
            }
        }

        /// <summary>
        /// Row heights stay at the value from the properties.
        /// </summary>
        private void GridColumnsSummaryOnRequestRowResize(object sender, iGRequestRowResizeEventArgs e)
        {
            e.AllowResizing = false;
        }

        #region Draw Cell Style And Content


        /// <summary>
        /// The caption font is the summary grid's own font.
        /// </summary>
        private Font mdefaultValueDescriptionFont()
        {
            return gridColumnsSummary.Font;
        }

        /// <summary>
        /// The value font is the grid font when custom font settings are on, otherwise the font
        /// controller's number font derived from the grid font.
        /// </summary>
        private Font mdefaultValueFormattedFont()
        {
            if (Common.clsFontController.Instance().IsCustomSettings())
            {
                return mdefaultValueDescriptionFont();
            }

            return Common.clsFontController.Instance().NumberFont(mdefaultValueDescriptionFont());
        }

        /// <summary>
        /// Draws one summary cell: a hovered cell first gets a box with the drop-down arrow and a
        /// narrower content area, then the caption and value are centred side by side and drawn by
        /// the formatting style in the cell's settings.
        /// </summary>
        private void GridColumnsSummaryOnCustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            var cell = gridColumnsSummary.Cells[e.RowIndex, e.ColIndex];

            if (mRadioButtonColumnsNames.Contains(cell.ColKey))
            {
                return;
            }

            var mainRectBounds = e.Bounds;
            var data = (AggregationSummary)(cell.Value);
            var cellSettings = data.CellSettings;
            // Reset before any early return so the flag reflects only this paint; the tooltip
            // handler reads it to decide whether to show the full text.
            cellSettings.ContentExceedsCellBounds = false;

            // The caption includes the function name with its operator, while the value text
            // leaves the caption out; both come from the cell's last calculated value.
            var valueDescription = data.CalculatedValue.FunctionCaptionWithOperator;
            var formattedValue = data.CalculatedValue.FormattedValueWithoutCaption;

            bool isHoveredCell = mLastHoveredCell != null && mLastHoveredCell.RowIndex == cell.RowIndex &&
                                 mLastHoveredCell.ColIndex == cell.ColIndex;
            bool isEmptyValue = string.IsNullOrEmpty(formattedValue);

            // A hovered empty cell shows a click prompt in place of the value, with no caption.
            if (isHoveredCell && isEmptyValue)
            {
                valueDescription = string.Empty;
                formattedValue = TcTextTranslation.ArabizingFormText("أضغط لاختيار دالة الجمع", 12);
            }

            // hovered cell: draw a drop-down box
            if (isHoveredCell)
            {
                // The box is inset one pixel and made three pixels narrower and shorter so its
                // outline stays inside the gridlines; the content area leaves room for the image,
                // the gap and one pixel, e.g. a 100x20 cell with a 9-pixel image and gap 3 gives a
                // 97x17 box and an 84-pixel content width.
                Rectangle boxRect = new Rectangle(mainRectBounds.X + 1, mainRectBounds.Y + 1, mainRectBounds.Width - 3, mainRectBounds.Height - 3);
                Rectangle contentRect = new Rectangle(boxRect.X, boxRect.Y, boxRect.Width - (mDropDownImage.Width + mSpaceBetweenTextAndImage + 1), boxRect.Height);
                // The image sits against the box's right edge, vertically centred plus one pixel;
                // both rectangles then go through DrawingUtils.rtl with the control's RightToLeft
                // state and the cell bounds.
                Rectangle imageRect = new Rectangle(boxRect.Right - mDropDownImage.Width - 1, boxRect.Y + (boxRect.Height - mDropDownImage.Height) / 2 + 1, mDropDownImage.Width, mDropDownImage.Height);
                imageRect = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, imageRect, mainRectBounds);
                contentRect = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, contentRect, mainRectBounds);

                using (var boxBrush = new SolidBrush(Main.CurrentTheme.Grid_BackColor))
                {
                    e.Graphics.FillRectangle(boxBrush, boxRect);
                }

                using (var boxPen = new Pen(ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor))
                {
                    e.Graphics.DrawRectangle(boxPen, boxRect);
                }

                e.Graphics.DrawImageUnscaledAndClipped(mDropDownImage, imageRect);

                // From here the text layout works only within the area beside the arrow.
                mainRectBounds = contentRect;
            }

            // Packing actions
            SizeF textRectSize = e.Graphics.MeasureString(valueDescription, mdefaultValueDescriptionFont());
            SizeF valueRectSize = e.Graphics.MeasureString(formattedValue, mdefaultValueFormattedFont());
            // Caption and value are centred as one block whose total width, held in spaceBetween,
            // is caption plus gap plus value; e.g. caption 30, value 40 and gap 3 in an 84-wide
            // area give 73, so the block starts 5.5 pixels in.
            float spaceBetween = textRectSize.Width + mSpaceBetweenTextAndImage + valueRectSize.Width;
            float x = mainRectBounds.X + (mainRectBounds.Width - spaceBetween) / 2;
            // Each piece is centred vertically by its own measured height, so caption and value
            // fonts of different sizes share a middle line; the value starts where the caption
            // ends.
            float y = mainRectBounds.Y + (mainRectBounds.Height - textRectSize.Height) / 2;

            RectangleF textRectBounds = new RectangleF(x, y, textRectSize.Width, textRectSize.Height);

            y = mainRectBounds.Y + (mainRectBounds.Height - valueRectSize.Height) / 2;
            RectangleF valueRectBounds = new RectangleF(textRectBounds.Right, y, valueRectSize.Width, valueRectSize.Height);

            textRectBounds = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, textRectBounds, mainRectBounds);
            valueRectBounds = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, valueRectBounds, mainRectBounds);

            // The block overflows when it is wider than the area, e.g. 73 pixels in a 60-pixel
            // area; DrawDefaultView then drops the caption, and the tooltip handler offers the
            // full text.
            bool isOverFlowText = (spaceBetween > mainRectBounds.Width);
            cellSettings.ContentExceedsCellBounds = isOverFlowText;

            // processing textValue
            if (isEmptyValue || formattedValue == ColumnsSummaryService.TextBlank)
            {
                // Empty or blank values are drawn plainly and centred and skip the formatting
                // switch, so percentage bars, up/down colours and conditional rules apply only
                // when there is a non-blank value.
                var blankTextFormating = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DefaultCenter, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.NoWrap);
                using (var blankTextBrush = new SolidBrush(grid_Text_Color))
                {
                    e.Graphics.DrawString(formattedValue, mdefaultValueDescriptionFont(), blankTextBrush, mainRectBounds, blankTextFormating);
                }

                return;
            }

            // A formatting style with no case here draws nothing beyond the hover box drawn above.
            switch (cellSettings.CellFormatting)
            {
                case ColumnsSummaryCellFormatting.DefaultColor:

                    DrawDefaultView(e.Graphics, mainRectBounds, textRectBounds, valueRectBounds, valueDescription, formattedValue, isOverFlowText, grid_Text_Color);

                    break;

                case ColumnsSummaryCellFormatting.UpDownFormatting:

                    DrawUpDownFormatting(e.Graphics, mainRectBounds, textRectBounds, valueRectBounds, valueDescription, formattedValue, isOverFlowText, grid_Text_Color, cellSettings);

                    break;

                case ColumnsSummaryCellFormatting.PercentageFormatting:

                    // The bar is painted first so the text from DrawDefaultView lands on top of
                    // it.
                    DrawPercentageFormatting(e.Graphics, mainRectBounds, cellSettings, formattedValue);
                    DrawDefaultView(e.Graphics, mainRectBounds, textRectBounds, valueRectBounds, valueDescription, formattedValue, isOverFlowText, grid_Text_Color);

                    break;

                case ColumnsSummaryCellFormatting.Conditional:

                    string ConditionalFormatKey = cellSettings.ConditionalFormattingKey;
                    // A null result from the conditional-formatting service falls back to the
                    // default view.
                    FormatInfo formatInfo = ConditionalFormattingService.Instance.ProcessingCondition(ConditionalFormatKey, cellSettings.ColName, formattedValue);
                    if (formatInfo != null)
                    {
                        DrawConditionalFormatting(e.Graphics, mainRectBounds, formattedValue, formatInfo);
                    }
                    else
                    {
                        DrawDefaultView(e.Graphics, mainRectBounds, textRectBounds, valueRectBounds, valueDescription, formattedValue, isOverFlowText, grid_Text_Color);
                    }

                    break;
            }
        }

        #region PaintTypeDrawing ...

        /// <summary>
        /// Draws caption and value in their own rectangles only when the properties ask for the
        /// function name and the block fits; otherwise only the value is drawn, centred across the
        /// whole area. The value uses right-to-left string direction in Arabic mode, while the
        /// caption's format never does.
        /// </summary>
        private void DrawDefaultView(Graphics g, Rectangle mainRectBounds, RectangleF textRectBounds, RectangleF valueRectBounds, string valueDescription, string formattedValue, bool isOverFlowText, Color defaultForeColor)
        {
            var format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DefaultCenter, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

            if (mcolumnsSummaryProperties.ShowAggregationFuctionName && !isOverFlowText)
            {
                var formatTextValue = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DefaultCenter, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.NoWrap);
                using (var brushTextValue = new SolidBrush(defaultForeColor))
                {
                    g.DrawString(valueDescription, mdefaultValueDescriptionFont(), brushTextValue, textRectBounds, formatTextValue);
                }

                using (var brushFormattedValue = new SolidBrush(defaultForeColor))
                {
                    g.DrawString(formattedValue, mdefaultValueFormattedFont(), brushFormattedValue, valueRectBounds, format);
                }
            }
            else
            {
                using (var brush = new SolidBrush(defaultForeColor))
                {
                    g.DrawString(formattedValue, mdefaultValueFormattedFont(), brush, mainRectBounds, format);
                }
            }

        }

        /// <summary>
        /// Treats the value as a percentage clamped to 0 to 100, fills the whole area with the
        /// first back colour and a bar of proportional width with the second; e.g. 37.5 in a
        /// 120-pixel cell gives a 45-pixel bar, and text that converts to NaN paints nothing.
        /// </summary>
        private void DrawPercentageFormatting(Graphics g, Rectangle bounds, ColumnsSummaryCellSettings columnsCellSettings, string formattedValue)
        {
            var actualValue = formattedValue.ToDouble_WithHandlingSpecificValues();
            if (double.IsNaN(actualValue)) return;
            if (actualValue > 100) actualValue = 100;
            if (actualValue < 0) actualValue = 0;

            // calc coverRectWidth (percentage change width)
            int coverRectWidth = (int)(bounds.Width * actualValue / 100);

            // bg rect
            Rectangle bgRect = bounds;

            // cover Rect
            Rectangle coverRect = new Rectangle(bounds.X, bounds.Y, coverRectWidth, bounds.Height);
            coverRect = DrawingUtils.rtl(GlobalFlags.IsArabic, coverRect, bounds);

            using (SolidBrush bgBrush = new SolidBrush(columnsCellSettings.CellBackColor1))
            {
                g.FillRectangle(bgBrush, bgRect);
            }

            using (SolidBrush coverBrush = new SolidBrush(columnsCellSettings.CellBackColor2))
            {
                g.FillRectangle(coverBrush, coverRect);
            }
        }

        /// <summary>
        /// Picks the text colour by sign: up colour above zero, down colour below, default at zero;
        /// NaN compares false both ways and so also gets the default colour.
        /// </summary>
        private void DrawUpDownFormatting(Graphics g, Rectangle mainRectBounds, RectangleF textRectBounds, RectangleF valueRectBounds, string valueDescription, string formattedValue, bool isOverFlowText, Color defaultForeColor, ColumnsSummaryCellSettings settings)
        {
            var actualValue = formattedValue.ToDouble_WithHandlingSpecificValues();
            if (actualValue > 0)
            {
                DrawDefaultView(g, mainRectBounds, textRectBounds, valueRectBounds, valueDescription, formattedValue, isOverFlowText, settings.CellUpForeColor);
            }
            else if (actualValue < 0)
            {
                DrawDefaultView(g, mainRectBounds, textRectBounds, valueRectBounds, valueDescription, formattedValue, isOverFlowText, settings.CellDownForeColor);
            }
            else
            {
                DrawDefaultView(g, mainRectBounds, textRectBounds, valueRectBounds, valueDescription, formattedValue, isOverFlowText, defaultForeColor);
            }
        }

        /// <summary>
        /// Applies a matched rule: the back colour is filled only when its ARGB value differs from
        /// the theme's default picker colour, and then the value, the rule's replacement text or an
        /// image is drawn.
        /// </summary>
        private void DrawConditionalFormatting(Graphics g, Rectangle mainRectBounds, string formattedValue, FormatInfo formatInfo)
        {
            var format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DefaultCenter, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

            // background color
            if (formatInfo.ApplyWay == FormattingTypeEnum.BackgroundAndForegroundColor ||
                formatInfo.ApplyWay == FormattingTypeEnum.Text)
            {
                if (formatInfo.BackColorValue.ToArgb() != Main.CurrentTheme.ColorPicker_default_BackColor.ToArgb())
                {
                    using (var background = new SolidBrush(formatInfo.BackColorValue))
                    {
                        g.FillRectangle(background, mainRectBounds);
                    }
                }
            }

            if (formatInfo.ApplyWay == FormattingTypeEnum.BackgroundAndForegroundColor) // background and foreground color
            {
                using (var brush = new SolidBrush(formatInfo.ForeColorValue))
                {
                    g.DrawString(formattedValue, mdefaultValueFormattedFont(), brush, mainRectBounds, format);
                }
            }
            else if (formatInfo.ApplyWay == FormattingTypeEnum.Text) // text
            {
                using (var brush = new SolidBrush(formatInfo.ForeColorValue))
                {
                    g.DrawString(formatInfo.TextValue, mdefaultValueFormattedFont(), brush, mainRectBounds, format);
                }
            }
            else if (formatInfo.ApplyWay == FormattingTypeEnum.Image) // arrow
            {
                // Rule image indexes are shifted past the three arrow images at the front of
                // mGridImageList, e.g. rule image 0 maps to list entry 3, the first grid icon.
                int imageIndex = formatInfo.ImageIndex +
                                 mcUsableImages; // Add the count of directionArrow Images (Down,Equal,Up)
                Image conditionalImg = mGridImageList[imageIndex];

                // The image is centred in the cell and drawn at its own size, clipped to the
                // rectangle.
                Rectangle imgRectangle = new Rectangle(mainRectBounds.X + (mainRectBounds.Width - conditionalImg.Width) / 2, mainRectBounds.Y + (mainRectBounds.Height - conditionalImg.Height) / 2, conditionalImg.Width, conditionalImg.Height);
                imgRectangle = DrawingUtils.rtl(RightToLeft == RightToLeft.Yes, imgRectangle, mainRectBounds);

                g.DrawImageUnscaledAndClipped(conditionalImg, imgRectangle);
            }

        }

        #endregion PaintTypeDrawing ...

        #endregion Draw Cell Style And Content

        // tooltip
        private void GridColumnsSummaryOnRequestCellToolTipText(object sender, iGRequestCellToolTipTextEventArgs e)
        {
            // The full text with caption is offered as a tooltip only for cells the last paint
            // found overflowing, and not for blank values.
            var data = (AggregationSummary)(gridColumnsSummary.Cells[e.RowIndex, e.ColIndex].Value);
            if (data.CellSettings.ContentExceedsCellBounds
                && data.CalculatedValue.FormattedValueWithoutCaption !=
                ColumnsSummaryService.TextBlank)
            {
                e.Text = data.CalculatedValue.FormattedValueWithCaption;
            }
        }

        #endregion Grid Events Handlers

        #region OnVisibleChanged ( OnTotalsGridColumnsLoaded )

        // handle if totals visibility is set on true in order to start calculation summary
        private void OnVisibleChanged(object sender, EventArgs eventArgs)
        {
            // Every handler is removed first (removing one that is not attached has no effect), so
            // repeated visibility changes never subscribe twice and a hidden control stops
            // receiving data-grid events.
            mDataGrid.RowsRemoved -= OnRowsRemoved;
            mDataGrid.ColsAdded -= OnColsAdded;
            mDataGrid.ColumRemoved -= OnColsRemoved;
            mDataGrid.ColOrderChanged -= OnColOrderChanged;
            mDataGrid.CellDataUpdated -= OnCellDataUpdated;
            mDataGrid.RowVisibleChanged -= OnRowVisibleChanged;
            mDataGrid.HScrollBarValueChanged -= OnHScrollBarValueChanged;
            mDataGrid.SelectionChanged -= OnSelectionChanged;
            mDataGrid.Paint -= OnDataGridPaint;

            if (Visible)
            {
                mDataGrid.RowsRemoved += OnRowsRemoved;
                mDataGrid.ColsAdded += OnColsAdded;
                mDataGrid.ColumRemoved += OnColsRemoved;
                mDataGrid.ColOrderChanged += OnColOrderChanged;
                mDataGrid.CellDataUpdated += OnCellDataUpdated;
                mDataGrid.RowVisibleChanged += OnRowVisibleChanged;
                mDataGrid.HScrollBarValueChanged += OnHScrollBarValueChanged;
                mDataGrid.SelectionChanged += OnSelectionChanged;
                mDataGrid.Paint += OnDataGridPaint;
            }

            // On becoming visible the totals are rebuilt from scratch, since changes made while
            // hidden were not tracked; then the multi-select state and the overlay are refreshed.
            if (Visible)
            {
                LoadSummary();
                ValidateMultiRowsSelection();
                GridColumnsSummaryOnMouseLeave(null, null);
            }
        }

        /// <summary>
        /// A selection change can switch between all-rows and selected-rows totals, and the
        /// background colour shows which one is active.
        /// </summary>
        private void OnSelectionChanged(object sender, EventArgs e)
        {
            ValidateMultiRowsSelection();
            UpdateGridBackColor();
        }

        /// <summary>
        /// Acts only when the setting is on. While many rows or cells are selected it clears every
        /// cell, marks it for multi-select and recalculates, on each selection change; when the
        /// selection shrinks it leaves multi-select mode once, clearing and recalculating from all
        /// visible rows.
        /// </summary>
        private void ValidateMultiRowsSelection()
        {
            if (this.mcolumnsSummaryProperties.ShowSummaryOnceManyRowsSelected)
            {
                if (ColumnsSummaryService.HasManySelectedRowsOrCells(mDataGrid))
                {
                    mIsInMultiSelectMode = true;
                    foreach (iGCell cell in gridColumnsSummary.Cells)
                    {
                        ((AggregationSummary)cell.Value).Clear();
                        ((AggregationSummary)cell.Value).InMultiSelectMode = true;
                    }
                    CalculateDataForAllCells();
                }
                else if (mIsInMultiSelectMode)
                {
                    mIsInMultiSelectMode = false;
                    foreach (iGCell cell in gridColumnsSummary.Cells)
                    {
                        ((AggregationSummary)cell.Value).Clear();
                    }
                    CalculateDataForAllCells();
                }
            }
        }

        /// <summary>
        /// Full rebuild in dependency order: columns, rows and row height first, then fresh
        /// AggregationSummary values with saved functions, the sync back into SummaryCells,
        /// calculation from the data grid, colours and overlay.
        /// </summary>
        private void LoadSummary()
        {
            // Multi-select mode is dropped on rebuild; ValidateMultiRowsSelection must run
            // afterwards to enter it again, as the visibility handler does.
            mIsInMultiSelectMode = false;

            InitTotalGridColumns();
            InitTotalsGridRows();
            gridColumnsSummary.RecalculateRowHeight();

            SetAggregationSummaryToAllCells();
            UpdateUsedAggregaters();
            CalculateDataForAllCells();
            UpdateGridBackColor();
            GridColumnsSummaryOnMouseLeave(null, null);
        }

        /// <summary>
        /// Clearing and re-adding every column means each summary column's index, key and
        /// visibility match the data grid's at this point; OnColOrderChanged then copies the
        /// display order.
        /// </summary>
        private void InitTotalGridColumns()
        {
            gridColumnsSummary.Cols.Clear();
            for (var i = 0; i < mDataGrid.Cols.Count; i++)
            {
                var col = gridColumnsSummary.AddDefaultColumn(mDataGrid.Cols[i].Key, mDataGrid.Cols[i].Text.ToString(),
                    mDataGrid.Cols[i].Width, mDataGrid.IsNumeric(mDataGrid.Cols[i].Key), false, false);
                col.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
                col.Key = mDataGrid.Cols[i].Key;
                col.Visible = mDataGrid.Cols[i].Visible;
            }

            OnColOrderChanged(null, null);
        }

        /// <summary>
        /// Row count and height come from the properties; zero rows gives an empty grid, and
        /// RecalculateRowHeight then makes the control four pixels high.
        /// </summary>
        private void InitTotalsGridRows()
        {
            // set how many rows will be available
            gridColumnsSummary.Rows.Clear();
            for (var i = 0; i < mcolumnsSummaryProperties.RowsCount; i++)
            {
                gridColumnsSummary.Rows.Add().Height = mcolumnsSummaryProperties.RowHeight;
            }
        }

        /// <summary>
        /// A new AggregationSummary per cell discards all previous totals. Saved settings are
        /// applied only when their row index is in range and their column key exists, e.g. a saved
        /// cell for row 3 when only 2 rows exist is skipped and then dropped when
        /// UpdateUsedAggregaters rebuilds the list.
        /// </summary>
        private void SetAggregationSummaryToAllCells()
        {
            foreach (iGCell cell in gridColumnsSummary.Cells)
            {
                var aggregationSummary = new AggregationSummary(mDataGrid, cell);
                aggregationSummary.IsAuthorized = this.IsAuthorized;
                cell.Value = aggregationSummary;
            }

            // Must run after the columns are built, since it removes saved settings whose column
            // key is not in the summary grid.
            UpdateColumnsSummaryCells();

            foreach (var analysisCellSettings in mcolumnsSummaryProperties.SummaryCells)
            {
                if (gridColumnsSummary.Rows.Count > analysisCellSettings.RowIndex
                    && gridColumnsSummary.Cols.KeyExists(analysisCellSettings.ColName))
                {
                    var cell = (AggregationSummary)(gridColumnsSummary.Cells[analysisCellSettings.RowIndex, analysisCellSettings.ColName].Value);
                    cell.CellSettings = analysisCellSettings;
                    cell.AggregationFunction = analysisCellSettings.UsedFunction;
                }
            }
        }

        /// <summary>
        /// Matches are collected first and removed afterwards, because standard .NET collections do
        /// not allow removal while a foreach is enumerating them.
        /// </summary>
        private void UpdateColumnsSummaryCells()
        {
            var summaryCellsToBeRemoved = new List<ColumnsSummaryCellSettings>();

            foreach (var analysisCellSettings in this.mcolumnsSummaryProperties.SummaryCells)
            {
                if (!gridColumnsSummary.Cols.KeyExists(analysisCellSettings.ColName))
                {
                    summaryCellsToBeRemoved.Add(analysisCellSettings);
                }
            }

            foreach (var analysisCellSettings in summaryCellsToBeRemoved)
            {
                this.mcolumnsSummaryProperties.SummaryCells.Remove(analysisCellSettings);
            }
        }

        /// <summary>
        /// Cells with no function are skipped; the others are fed from the data grid without being
        /// cleared here, so callers either build fresh values (LoadSummary) or clear them first
        /// (ValidateMultiRowsSelection).
        /// </summary>
        private void CalculateDataForAllCells()
        {
            foreach (iGCell cell in gridColumnsSummary.Cells)
            {
                if (((AggregationSummary)cell.Value).AggregationFunction !=
                    AggregationFunctions.None)
                {
                    CalculateData(cell);
                }
            }
        }

        /// <summary>
        /// The grid takes the selected-row colour only when some cell has a function, the setting
        /// is on and multi-select mode is active; the overlay label and filler panel always keep
        /// the configured colour.
        /// </summary>
        private void UpdateGridBackColor()
        {
            var colsBgsColor = this.mcolumnsSummaryProperties.BackColor;
            if (!this.IsEveryCellHasNoneAggrgation() && this.mcolumnsSummaryProperties.ShowSummaryOnceManyRowsSelected && mIsInMultiSelectMode)
            {
                colsBgsColor = Main.CurrentTheme.Grid_SelectedRow_BackColor;
            }

            gridColumnsSummary.BackColor = colsBgsColor;
            lblGridDesignMessage.BackColor = this.mcolumnsSummaryProperties.BackColor;
            pnlGridRight.BackColor = this.mcolumnsSummaryProperties.BackColor;
        }

        #endregion OnVisibleChanged ( OnTotalsGridColumnsLoaded )

        #region Grid Icons ...

        /// <summary>
        /// Builds two image sets in the same order: the grid's ImageList at 12x12, and a plain list
        /// used to draw conditional images at their own size.
        /// </summary>
        private void FillIGridImageList()
        {
            gridColumnsSummary.ImageList = new ImageList();
            gridColumnsSummary.ImageList.Images.Clear();
            gridColumnsSummary.ImageList.ImageSize = new Size(12, 12);

            gridColumnsSummary.ImageList.Images.Add(Main.CurrentTheme.Grid_DirectionArrowImage_Down);
            gridColumnsSummary.ImageList.Images.Add(Main.CurrentTheme.Grid_DirectionArrowImage_Equal);
            gridColumnsSummary.ImageList.Images.Add(Main.CurrentTheme.Grid_DirectionArrowImage_Up);

            mGridImageList = new List<Image>();
            mGridImageList.Clear();

            mGridImageList.Add(Main.CurrentTheme.Grid_DirectionArrowImage_Down);
            mGridImageList.Add(Main.CurrentTheme.Grid_DirectionArrowImage_Equal);
            mGridImageList.Add(Main.CurrentTheme.Grid_DirectionArrowImage_Up);

            var dict = GridIconsManager.LoadAllNames();

            for (var i = 0; i < dict.Length; i++)
            {
                gridColumnsSummary.ImageList.Images.Add((Image)dict[i].Value);
                mGridImageList.Add((Image)dict[i].Value);
            }
        }

        #endregion Grid Icons ...

        #region GRID ICONS ENUM

        private const int mcUsableImages = 3; // Add the count of directionArrow Images (Down,Equal,Up)

        #endregion GRID ICONS ENUM

        #region Data Calculation

        ////////////////// Data Calculation /////////////////////
        private void CalculateData(iGCell cell)
        {
            // Adds the value of each visible data-grid row in the column with the matching key;
            // hidden rows are left out, and nothing is cleared first, so the caller decides the
            // starting state.
            var data = (AggregationSummary)(cell.Value);
            foreach (iGCell columnCell in mDataGrid.Cols[cell.ColKey].Cells)
            {
                if (columnCell.Row.Visible)
                {
                    data.Add(columnCell, columnCell.Value);
                }
            }

            gridColumnsSummary.Invalidate();
        }

        private void OnRowsRemoved(object sender, iGRowAddRemoveEventArgs e)
        {
            // A row index and count of -1 together mark a clear of all rows, so every cell is
            // emptied without walking any rows.
            if (e.RowIndex == -1 && e.RowCount == -1) //RowsClear
            {
                foreach (iGCell cell in gridColumnsSummary.Cells)
                {
                    ((AggregationSummary)cell.Value).Clear();
                }

                gridColumnsSummary.Invalidate();
                return;
            }

            // Every removed row, from e.RowIndex for e.RowCount rows, is subtracted from the
            // aggregates.
            for (var r = e.RowIndex; r < e.RowIndex + e.RowCount; r++)
            {
                // E.g. RowIndex 4 with RowCount 2 walks data rows 4 and 5, and each of their cells
                // is removed from all summary rows of its column; reading mDataGrid.Rows[r] needs
                // those rows to still be reachable when the event fires.
                foreach (iGCell cell in mDataGrid.Rows[r].Cells)
                {
                    foreach (iGCell summaryCell in gridColumnsSummary.Cols[cell.ColKey].Cells)
                    {
                        ((AggregationSummary)summaryCell.Value).Remove(cell, cell.Value);
                    }
                }
            }

            if (mDataGrid.Rows.Count == 1)
            {
                foreach (iGCell cell in gridColumnsSummary.Cells)
                {
                    ((AggregationSummary)cell.Value).Clear();
                }
            }

            gridColumnsSummary.Invalidate();
        }

        #endregion Data Calculation

        #region CELL UPDATED & ROWS LOADED

        /// <summary>
        /// Set between BeginUpdate and EndUpdate; while true, single-cell updates are ignored and
        /// the full recalculation in EndUpdate takes over.
        /// </summary>
        private bool mIsBatchUpdateInProgress;

        private void OnCellDataUpdated(object sender, iGCellDataUpdatedEventArgs e)
        {
            if (mIsBatchUpdateInProgress) return;

            // Hidden rows are not part of the totals, so edits to them are ignored.
            if (!mDataGrid.Rows[e.RowIndex].Visible) return;

            iGCell srcCell = mDataGrid.Cells[e.RowIndex, e.ColIndex];

            // Here the summary column is picked by index rather than key, relying on both grids
            // keeping the same column index; each summary row's aggregate gets the old and new
            // value, and cells without a value are skipped.
            foreach (iGCell dstCell in gridColumnsSummary.Cols[e.ColIndex].Cells)
            {
                if (dstCell.Value != null)
                {
                    object oldValue = e.OldValue;
                    var newValue = e.NewValue;
                    ((AggregationSummary)(dstCell.Value)).Update(srcCell, oldValue, newValue);
                }
            }

            gridColumnsSummary.Invalidate();
        }

        /// <summary>
        /// Showing a row adds each of its cells to all summary rows of the matching column, and
        /// hiding it removes them, keeping the totals limited to visible rows.
        /// </summary>
        private void OnRowVisibleChanged(object sender, iGRowVisibleChangedEventArgs e)
        {
            foreach (iGCell srcCell in mDataGrid.Rows[e.RowIndex].Cells)
            {
                foreach (iGCell dstCell in gridColumnsSummary.Cols[srcCell.ColKey].Cells)
                {
                    if (e.Visible)
                    {
                        ((AggregationSummary)(dstCell.Value)).Add(srcCell, srcCell.Value);
                    }
                    else
                    {
                        ((AggregationSummary)(dstCell.Value)).Remove(srcCell, srcCell.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Starts a batch: summary painting is suspended and cell updates are ignored until
        /// EndUpdate, so calls should be paired.
        /// </summary>
        public void BeginUpdate()
        {
            this.gridColumnsSummary.BeginUpdate();
            mIsBatchUpdateInProgress = true;
        }

        /// <summary>
        /// The flag is cleared before recalculating so normal update tracking resumes; then every
        /// summary cell is recomputed from its data-grid column and painting resumes.
        /// </summary>
        public void EndUpdate()
        {
            mIsBatchUpdateInProgress = false;
            CalculateSummary();
            this.gridColumnsSummary.EndUpdate();
        }

        /// <summary>
        /// Looks up summary columns by data-grid column key, so each data-grid column needs a
        /// summary column with the same key; each cell recomputes from the whole column object it
        /// is given.
        /// </summary>
        private void CalculateSummary()
        {
            foreach (iGCol col in this.mDataGrid.Cols)
            {
                foreach (iGCell cell in gridColumnsSummary.Cols[col.Key].Cells)
                {
                    ((AggregationSummary)(cell.Value)).CalculateSummaryValue(col);
                }
            }
        }

        #endregion CELL UPDATED & ROWS LOADED

        #region Context Menu

        /// <summary>
        /// One menu shared by all cells; its items act on mLastMouseDownCell.
        /// </summary>
        private InternalFlatContextMenu _ContextMenu;

        private FlatContextMenuSubItem _menuColumnsAnalysis;
        private FlatContextMenuSubItem _menuSumSummary;
        private FlatContextMenuSubItem _menuCountSummary;
        private FlatContextMenuSubItem _menuAverageSummary;
        private FlatContextMenuSubItem _menuMinSummary;
        private FlatContextMenuSubItem _menuMaxSummary;
        private FlatContextMenuSubItem _menuNoneSummary;
        private FlatMenuStripSeparator _summariedItemsSeparator;

        private FlatContextMenuSubItem _menuSummaryCellSettings;

        private FlatMenuStripSeparator _cellSettingsSeperator;

        private FlatContextMenuSubItem _menuDeleteColumnsAnalysis;

        private FlatMenuStripSeparator _closeColumnsSummarySeperator;

        private FlatContextMenuSubItem _menuCloseColumnsSummary;

        /// <summary>
        /// Built once: a header naming the column, the None item, a separator, the five functions
        /// and the delete item, then cell settings and close. Each function item is given its
        /// AggregationFunctions value, which ContextMenuItemOnClick reads back from the item's Tag.
        /// </summary>
        private void InitContextMenu()
        {
            _ContextMenu = new InternalFlatContextMenu();
            gridColumnsSummary.ContextMenuStrip = _ContextMenu;
            _ContextMenu.Opening += _ContextMenu_Opening;
            _ContextMenu.Closed += _ContextMenu_Closed;

            _menuColumnsAnalysis = new FlatContextMenuSubItemHeader();
            _menuColumnsAnalysis.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _menuColumnsAnalysis.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _menuColumnsAnalysis.TextFont = Main.CurrentTheme.NormalFont;
            _ContextMenu.MenuItems.Add(_menuColumnsAnalysis);

            _menuNoneSummary = _ContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("بلا استيفاء", 11), null, AggregationFunctions.None, ContextMenuItemOnClick);

            _summariedItemsSeparator = _ContextMenu.AddSeparator();

            _menuSumSummary = _ContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("مجموع", 8), null, AggregationFunctions.Sum, ContextMenuItemOnClick);
            _menuCountSummary = _ContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("ال عد", 1), null, AggregationFunctions.Count, ContextMenuItemOnClick);
            _menuAverageSummary = _ContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("متوسط", 2), null, AggregationFunctions.Average, ContextMenuItemOnClick);
            _menuMinSummary = _ContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("دقيقة", 3), null, AggregationFunctions.Min, ContextMenuItemOnClick);
            _menuMaxSummary = _ContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("ماكس", 5), null, AggregationFunctions.Max, ContextMenuItemOnClick);
            _menuDeleteColumnsAnalysis = _ContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("حذف مسحوق", 4), null, AggregationFunctions.Delete_Analysis, ContextMenuItemOnClick);

            // settings

            _cellSettingsSeperator = _ContextMenu.AddSeparator();

            _menuSummaryCellSettings = _ContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("إعدادات الخلية", 15), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon, null, ContextMenuCellSettingsOnClick);

            _closeColumnsSummarySeperator = _ContextMenu.AddSeparator();

            _menuCloseColumnsSummary = _ContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("إغلاق", 18), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null, ContextMenuCloseOnClick);
        }


        /// <summary>
        /// Cancels the menu when no cell has been pressed or the pressed cell is in a non-summary
        /// column; otherwise it selects and then clears all data-grid cells, marks the menu open,
        /// titles the header and sets enabled and ticked items for that cell.
        /// </summary>
        private void _ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            if (mLastMouseDownCell == null || mRadioButtonColumnsNames.Contains(mLastMouseDownCell.ColKey))
            {
                e.Cancel = true;
                return;
            }

            mDataGrid.PerformAction(iGActions.SelectAllCells);

            // to pin the context menu
            mDataGrid.PerformAction(iGActions.ClearSelection);
            mIsMenuOpen = true;

            // The header is a translated format string with the pressed column's caption put in
            // place of {0}.
            _menuColumnsAnalysis.ItemText = string.Format(TcTextTranslation.ArabizingFormText("تحليل بواسطة عمود <{0}>", 10), mLastMouseDownCell.Col.Text);

            UpdateAllowedAggregators(mLastMouseDownCell.ColKey);
            UpdateContextMenuCheckedItem();
        }

        /// <summary>
        /// After an item click, the click handlers refresh the overlay themselves; for any other
        /// close reason the mouse-leave refresh runs here, now that mIsMenuOpen no longer blocks
        /// it.
        /// </summary>
        private void _ContextMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            mIsMenuOpen = false;

            // reset cursor to nothing over the grid to trigger event mouselLeave from COLUMNS SUMMARY Grid and reset hence lblGridDesignMessage
            if (e.CloseReason != ToolStripDropDownCloseReason.ItemClicked)
            {
                GridColumnsSummaryOnMouseLeave(null, null);
            }
        }

        /// <summary>
        /// All items are unticked first so at most one, the cell's current function, ends up
        /// ticked; a function with no case leaves all unticked.
        /// </summary>
        private void UpdateContextMenuCheckedItem()
        {
            _menuSumSummary.Ticked = false;
            _menuCountSummary.Ticked = false;
            _menuAverageSummary.Ticked = false;
            _menuMinSummary.Ticked = false;
            _menuMaxSummary.Ticked = false;
            _menuDeleteColumnsAnalysis.Ticked = false;
            _menuNoneSummary.Ticked = false;

            AggregationFunctions function = ((AggregationSummary)(mLastMouseDownCell.Value)).AggregationFunction;
            switch (function)
            {
                case AggregationFunctions.None:
                    _menuNoneSummary.Ticked = true;
                    break;
                case AggregationFunctions.Sum:
                    _menuSumSummary.Ticked = true;
                    break;
                case AggregationFunctions.Count:
                    _menuCountSummary.Ticked = true;
                    break;
                case AggregationFunctions.Average:
                    _menuAverageSummary.Ticked = true;
                    break;
                case AggregationFunctions.Min:
                    _menuMinSummary.Ticked = true;
                    break;
                case AggregationFunctions.Max:
                    _menuMaxSummary.Ticked = true;
                    break;
                case AggregationFunctions.Delete_Analysis:
                    _menuDeleteColumnsAnalysis.Ticked = true;
                    break;
            }
        }

        // handle context menu - click to update Cell Function
        private void ContextMenuItemOnClick(object sender, EventArgs e)
        {
            // The function comes from the clicked item's Tag, and choosing anything but None is
            // logged as an action; after it is set, SummaryCells is rebuilt so the choice survives
            // the next load.
            var newAggregationFunction = (AggregationFunctions)(((FlatContextMenuSubItem)sender).Tag);
            if (newAggregationFunction != AggregationFunctions.None)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.AddColumnsSummary, "", "");
            }

            ((AggregationSummary)(mLastMouseDownCell.Value)).AggregationFunction = newAggregationFunction;
            UpdateUsedAggregaters();
            GridColumnsSummaryOnMouseLeave(null, null);
            // In active multi-select mode the cells are refreshed through
            // ValidateMultiRowsSelection, which re-checks the data grid's selection and
            // recalculates all cells, instead of feeding only this cell from the visible rows.
            if (this.mcolumnsSummaryProperties.ShowSummaryOnceManyRowsSelected && mIsInMultiSelectMode)
            {
                ValidateMultiRowsSelection();
                return;
            }
            // include in calculation/ delete from  calculation
            CalculateData(mLastMouseDownCell);
        }

        /// <summary>
        /// Refreshes the overlay, then passes the pressed cell's row index and column key to any
        /// subscriber.
        /// </summary>
        private void ContextMenuCellSettingsOnClick(object sender, EventArgs e)
        {
            GridColumnsSummaryOnMouseLeave(null, null);
            if (SummaryCellSettingsOnClick != null)
                SummaryCellSettingsOnClick(mLastMouseDownCell.RowIndex, mLastMouseDownCell.ColKey);
        }

        private void ContextMenuCloseOnClick(object sender, EventArgs e)
        {
            if (CloseColumnsSummary != null)
                CloseColumnsSummary();
        }

        /// <summary>
        /// Rebuilds SummaryCells from the grid: each cell with a function writes its row index,
        /// column key and function into its own settings object, which is then added, so the list
        /// and the cells share the same settings objects; a cell set back to None drops out of the
        /// list.
        /// </summary>
        private void UpdateUsedAggregaters()
        {
            var newCells = new List<ColumnsSummaryCellSettings>();
            foreach (iGCell usedCell in gridColumnsSummary.Cells)
            {
                var value = ((AggregationSummary)(usedCell.Value));
                if (value.AggregationFunction != AggregationFunctions.None)
                {
                    value.CellSettings.RowIndex = usedCell.RowIndex;
                    value.CellSettings.ColName = usedCell.ColKey;
                    value.CellSettings.UsedFunction = value.AggregationFunction;
                    newCells.Add(value.CellSettings);
                }
            }
            this.mcolumnsSummaryProperties.SummaryCells = newCells;
        }

        private void UpdateAllowedAggregators(string colKey)
        {
            // Count and None are always enabled. The other functions are enabled only for numeric
            // columns; IsNumeric treats count-only columns as non-numeric.
            _menuSumSummary.Enabled = false;
            _menuCountSummary.Enabled = true;
            _menuAverageSummary.Enabled = false;
            _menuMinSummary.Enabled = false;
            _menuDeleteColumnsAnalysis.Enabled = false;
            _menuMaxSummary.Enabled = false;

            if (IsNumeric(colKey))
            {
                _menuSumSummary.Enabled = true;
                _menuAverageSummary.Enabled = true;
                _menuMinSummary.Enabled = true;
                _menuMaxSummary.Enabled = true;
                _menuDeleteColumnsAnalysis.Enabled = true;
            }
        }

        #endregion Context Menu

        /// <summary>
        /// Columns the service marks as count-only report false even when the summary grid's own
        /// IsNumeric would say true, which limits the menu to Count and None for them.
        /// </summary>
        public bool IsNumeric(string colKey)
        {
            if (ColumnsSummaryService.Instance.IsColumnOnlyWithCountSummary(colKey))
                return false;

            return gridColumnsSummary.IsNumeric(colKey);
        }

        /// <summary>
        /// Child controls in Controls are disposed by the base Control disposal; components holds
        /// only what InitializeComponent's container owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the control's own appearance; the child controls are built in InitDesigner,
        /// which the constructor calls right after.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            BorderStyle = BorderStyle.None;
        }

        #region nested types

        /// <summary>
        /// A grid whose row-height recalculation also resizes the hosting control to fit its rows
        /// exactly.
        /// </summary>
        private class GridColumnsSummary : CustomGrid
        {
            public override void RecalculateRowHeight()
            {
                base.RecalculateRowHeight();
                // Needs a parent; e.g. 2 rows with a default height of 22 give a control height of
                // 48 (2 × 22 + 4).
                Parent.Height = Rows.Count * DefaultRow.Height + 4;
            }
        }

        #endregion nested types
    }
}
