/*
 * Extends the iGrid control with theme-driven colours, fonts and painting, keyboard and mouse
 * selection handling, tooltips and clipboard export. The constructor copies theme colours into
 * fields and sets the font mapper before InitGrid, which reads them to configure the header, rows,
 * scrollbars and selection; the custom draw overrides later paint headers from the same fields.
 * Columns added through AddDefaultColumn or AddColumnWithIcons get their numeric flag recorded,
 * and GetColumnFont uses that flag to give numeric data cells a number font. Each instance joins a
 * static list when constructed and leaves it on Dispose. Export builds a cell array in display
 * column order and puts its text on the clipboard.
 */
using Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.ToolTips;
using TickerChartLive.Views.Controls.CustomGridContainer;
using ObtaRia;

namespace FenvoVo.CustomControls.CustomGridControl
{
    #region iGrid
    public class CustomGrid : iGrid
    {
        // Texts a numeric cell shows for no value and for the smallest value, and the numbers they
        // are sorted as (no value below everything, the smallest value just above it).
        public const string UNSET_VALUE_KEY = "N/A";
        public const string UNSET_VALUE_NUMBER = "-1.7976931348623157E+308";
        public const string MIN_VALUE_KEY = "Min";
        public const string MIN_VALUE_NUMBER = "-1E+308";

        #region events
        /// <summary>
        /// Raised once per data cell during export, never for header cells. After the handler
        /// returns, the exporter replaces the cell info it prepared, including its IsIgnored flag,
        /// with whatever the arguments' ExportedCellInfo holds.
        /// </summary>
        public event ExportedCellInfoRequestedEventHandler ExportedCellInfoRequested;
        #endregion

        #region properties

        /// <summary>
        /// Write-only switch read by the Font getter: when true and a FontMapper is set, the grid
        /// uses the mapper's NonResizableFont instead of its regular Font.
        /// </summary>
        public bool NonResizableFont
        {
            set { m_naNonResizableFont = value; }
        }

        /// <summary>
        /// iGrid asks this for each cell's font. The styles passed in are ignored and the choice
        /// rests only on the column's numeric flag, so fonts set through cell, row or column styles
        /// do not reach the grid through this path.
        /// </summary>
        public override Font GetCellFontFromStyles(int rowIndex, int colIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, bool isHeader)
        {
            return GetColumnFont(rowIndex, colIndex, isHeader);
        }

        /// <summary>
        /// Returns the grid font in every case except a data cell in a column registered as
        /// numeric, which gets the controller's number font derived from the grid font. Custom font
        /// settings, indexes past the last column or row, an empty column key and keys never
        /// registered through AddDefaultColumn all fall back to the grid font.
        /// </summary>
        public Font GetColumnFont(int rowIndex, int colIndex, bool isHeader)
        {
            if (clsFontController.Instance().IsCustomSettings())
            {
                return this.Font;
            }
            // Keeps the Cols lookup below within range when an index lies past the last column or
            // row.
            if (Cols.Count <= colIndex || Rows.Count <= rowIndex)
            {
                return this.Font;
            }
            string columnKey = Cols[colIndex].Key;
            if (string.IsNullOrEmpty(columnKey))
            {
                return this.Font;
            }
            bool isNumeric = false;
            // A key absent from the map counts as non-numeric instead of throwing, unlike
            // IsNumeric.
            if (m_columnsIsNumericMapping.ContainsKey(columnKey))
            {
                isNumeric = m_columnsIsNumericMapping[columnKey];
            }
            if (isNumeric)
            {
                if (isHeader)
                {
                    return this.Font;
                }
                else
                {
                    return clsFontController.Instance().NumberFont(this.Font);
                }
            }
            return this.Font;
        }

        public override Font Font
        {
            // The getter prefers the FontMapper's fonts. Assigning Font changes base.Font, but
            // that value is only returned while FontMapper is null.
            get
            {
                if (this.FontMapper != null)
                {
                    if (!this.m_naNonResizableFont)
                    {
                        return this.FontMapper.Font;
                    }
                    else
                    {
                        return this.FontMapper.NonResizableFont;
                    }
                }
                else
                {
                    return base.Font;
                }
            }
            set
            {
                base.Font = value;
            }
        }

        /// <summary>
        /// Control's headers color1
        /// </summary>
        public Color Header_BackColor1
        {
            get { return m_headerBackColor1; }
            set
            {
                // Stored for OnCustomDrawColHdrBackground and OnCustomDrawRowHdrBackground, which
                // put colour 1 at the top of their gradients; Invalidate repaints with the new
                // colour.
                m_headerBackColor1 = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Control's headers color2
        /// </summary>
        public Color Header_BackColor2
        {
            get { return m_headerBackColor2; }

            set
            {
                // Colour 2 is the bottom end of the same header gradients.
                m_headerBackColor2 = value;
                this.Invalidate();
            }
        }

        public Color Header_ForeColor
        {
            get { return m_headerTextColor; }

            // Sets both the normal and hot-track header text colours, so header text keeps one
            // colour under the pointer. InitGrid calls this setter before it reads
            // m_headerTextColor, which the constructor never assigns.
            set
            {
                m_headerTextColor = value;
                this.Header.ForeColor = m_headerTextColor;
                this.Header.HotTrackForeColor = m_headerTextColor;
                this.Invalidate();
            }
        }

        /// <summary>
        /// A width of 1 means shown and 0 hidden. The getter is true only for a width of exactly 1,
        /// so a width of 2 set elsewhere reads as hidden. The next four properties follow the same
        /// rule for their own line sets.
        /// </summary>
        public bool ShowVerticalGridlines
        {
            get { return GridLines.Vertical.Width == 1; }

            set { GridLines.Vertical.Width = value ? 1 : 0; }
        }

        public bool ShowHorizontalGridlines
        {
            get { return GridLines.Horizontal.Width == 1; }

            set { GridLines.Horizontal.Width = value ? 1 : 0; }
        }

        public bool ShowHGroupRowLines
        {
            get { return GridLines.GroupRows.Width == 1; }

            set { GridLines.GroupRows.Width = value ? 1 : 0; }
        }

        public bool ShowHLastRowLine
        {
            get { return GridLines.HorizontalLastRow.Width == 1; }

            set { GridLines.HorizontalLastRow.Width = value ? 1 : 0; }
        }

        public bool ShowVLastColLine
        {
            get { return GridLines.VerticalLastCol.Width == 1; }

            set { GridLines.VerticalLastCol.Width = value ? 1 : 0; }
        }

        public Color VerticalGridlinesColor
        {
            get { return GridLines.Vertical.Color; }

            // The getter reads only the data-area vertical lines, but the setter also recolours
            // the column-header, extended, last-column and row-header vertical lines so they all
            // match.
            set
            {
                GridLines.Vertical.Color = value;

                Header.VGridLinesStyle.Color = value;

                GridLines.VerticalExtended.Color = value;
                GridLines.VerticalLastCol.Color = value;

                RowHeader.VGridLinesStyle.Color = value;
            }
        }

        public Color HorizontalGridlinesColor
        {
            get { return GridLines.Horizontal.Color; }

            // Recolours the data-area, extended and row-header horizontal lines; group-row and
            // last-row lines keep the colours set through their own properties.
            set
            {
                GridLines.Horizontal.Color = value;

                GridLines.HorizontalExtended.Color = value;

                RowHeader.HGridLinesStyle.Color = value;
            }
        }

        public Color GroupRowColor
        {
            get { return GridLines.GroupRows.Color; }

            set { GridLines.GroupRows.Color = value; }
        }

        public Color HorizontalLastRowColor
        {
            // The constructor sets this to the grid back colour, so the bottom line under the last
            // row blends into the background until it is changed.
            get { return GridLines.HorizontalLastRow.Color; }

            set { GridLines.HorizontalLastRow.Color = value; }
        }

        public bool UseSelectionCustomSettings
        {
            // Forwards to iGrid's UseGridCustomSelectionSettings; InitGrid turns it on before
            // applying the theme selection colours.
            get { return this.UseGridCustomSelectionSettings; }
            set { this.UseGridCustomSelectionSettings = value; }
        }

        public Color Grid_Selection_BackColor
        {
            get { return this.SelCellsBackColor; }
            // The focused and unfocused selection back colours get the same value, so a selection
            // looks the same after the grid loses focus.
            set
            {
                this.SelCellsBackColor = value;
                this.SelCellsBackColorNoFocus = value;
            }
        }

        public Color Grid_Selection_ForeColor
        {
            get { return this.SelCellsForeColor; }
            // Same pairing for the selection text colour.
            set
            {
                this.SelCellsForeColor = value;
                this.SelCellsForeColorNoFocus = value;
            }
        }

        public Color Grid_Selection_BorderColor
        {
            get { return this.SelCellsBorderColor; }
            // Only the focused border colour is set here.
            set
            {
                this.SelCellsBorderColor = value;
            }
        }
        #endregion

        /// <summary>
        /// Returns the static registry object itself, so callers see grids added by constructors
        /// and removed by Dispose as it happens.
        /// </summary>
        public static List<CustomGrid> Grids() { return s_grids; }

        public bool UserRowMode
        {
            get { return this.m_cusRowMode; }

            // The flag is kept in m_cusRowMode and also pushed to iGrid's RowMode. The getter
            // returns the stored copy, so a RowMode change made directly is not reflected here.
            set
            {
                this.m_cusRowMode = value;
                this.RowMode = m_cusRowMode;
            }
        }

        #region methods
        /// <summary>
        /// Order matters: the theme colours and m_FontMapper must be assigned before InitGrid,
        /// because InitGrid reads those colour fields and dereferences FontMapper to compute the
        /// header and row heights.
        /// </summary>
        public CustomGrid()
            : base()
        {
            FollowGlobalSettings = true;
            m_cusRowMode = true;
            m_columnsIsNumericMapping = new Dictionary<string, bool>();

            m_headerBorderColor = Main.CurrentTheme.Grid_Header_BorderColor;
            m_gridBorderColor = Main.CurrentTheme.Grid_BorderColor;
            m_backColor = Main.CurrentTheme.Grid_BackColor;
            GridLines.HorizontalLastRow.Color = m_backColor;
            m_headerBackColor1 = Main.CurrentTheme.Grid_Header_BackColor1;
            m_headerBackColor2 = Main.CurrentTheme.Grid_Header_BackColor2;
            m_sortingArrowColor = Main.CurrentTheme.Grid_Header_SortingArrow_ForeColor;
            m_vScrollBarBackColor = Main.CurrentTheme.Grid_Scrollbar_BackColor;
            m_vScrollBarForeColor = Main.CurrentTheme.Grid_scrollbar_ForeColor;

            ////Set fonts
            m_FontMapper = Main.CurrentTheme.NormalFont;

            MouseLocation = new System.Drawing.Point(0, 0);
            // Each grid stays in s_grids until Dispose removes it.
            s_grids.Add(this);
            InitGrid();
            m_customGridSelectionHandler = new GridSelectionHandler(this);
            this.MouseDown += new MouseEventHandler(OnMouseDown);

            ShowToolTip += new iGShowToolTip(OnShowToolTip);
            HideToolTip += new iGShowToolTip(OnHideToolTip);
            this.KeyDown += OnKeyDown;
        }

        /// <summary>
        /// A click that hits neither a data cell nor a header cell, such as empty space below the
        /// last row, clears the current cell and the cell selection and deselects all rows.
        /// </summary>
        private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (Cells.FromPoint(e.X, e.Y) == null && Header.Cells.FromPoint(e.X, e.Y) == null)
            {
                PerformAction(iGActions.ClearSelectedCells_CurrentCell);
                PerformAction(iGActions.DeselectAllRows);
            }
        }

        /// <summary>
        /// Ctrl+A selects all rows or all cells depending on RowMode, and Esc clears both. Ctrl+C
        /// and Alt+C copy plain text without or with headers. Ctrl+L and Alt+L copy the Excel form
        /// without or with headers. Each export runs only when ExportDataFromGrid is authorized.
        /// The Ctrl and Alt checks are independent, so Ctrl+Alt+C runs both exports and the
        /// clipboard ends up with the headed version.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.A:
                    if (e.Control)
                    {
                        if (this.RowMode)
                        {
                            PerformAction(iGActions.SelectAllRows);
                        }
                        else
                        {
                            PerformAction(iGActions.SelectAllCells);
                        }
                    }
                    break;

                case Keys.Escape:
                    PerformAction(iGActions.ClearSelectedCells_CurrentCell);
                    PerformAction(iGActions.DeselectAllRows);
                    break;

                case Keys.C:
                    if (e.Control && AuthorizationService.Instance.IsAuthorized(FeatureType.ExportDataFromGrid))
                    {
                        DoExportToCopy();
                    }
                    if (e.Alt && AuthorizationService.Instance.IsAuthorized(FeatureType.ExportDataFromGrid))
                    {
                        DoExportToCopyWithHeaders();
                    }
                    break;

                case Keys.L:
                    if (e.Control && AuthorizationService.Instance.IsAuthorized(FeatureType.ExportDataFromGrid))
                    {
                        DoExportToExcel();
                    }
                    if (e.Alt && AuthorizationService.Instance.IsAuthorized(FeatureType.ExportDataFromGrid))
                    {
                        DoExportToExcelWithHeaders();
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Removing the grid from s_grids stops the static list from holding disposed grids. The
        /// unsubscribes build new delegates, which C# matches by target and method, so they remove
        /// the handlers that the constructor added.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            s_grids.Remove(this);
            ShowToolTip -= new iGShowToolTip(OnShowToolTip);
            HideToolTip -= new iGShowToolTip(OnHideToolTip);
        }

        #endregion

        #region Members

        /// <summary>
        /// Source of the fonts the Font getter returns and of SelectedFontSize for header and row
        /// heights. InitGrid and RecalculateRowHeight dereference it, so it must be non-null when
        /// they run.
        /// </summary>
        public Common.FontMapper FontMapper
        {
            get { return this.m_FontMapper; }
            set { this.m_FontMapper = value; }
        }

        public bool FollowGlobalSettings;

        /// <summary>
        /// Colours captured from the theme in the constructor and read by InitGrid and the custom
        /// draw overrides; afterwards only the two header gradient colours and the header text
        /// colour change, through their properties.
        /// </summary>
        private Color m_backColor, m_headerBorderColor, m_gridBorderColor,
            m_headerBackColor1, m_headerBackColor2, m_sortingArrowColor,
            m_vScrollBarBackColor, m_vScrollBarForeColor, m_headerTextColor;

        private static List<CustomGrid> s_grids = new List<CustomGrid>();
        private bool m_cusRowMode;
        private GridSelectionHandler m_customGridSelectionHandler;

        private bool m_naNonResizableFont ;

        /// <summary>
        /// Column key to numeric flag, written by AddDefaultColumn and read by GetColumnFont and
        /// IsNumeric.
        /// </summary>
        private Dictionary<string, bool> m_columnsIsNumericMapping;

        /// <summary>
        /// Created on the first AddColumnWithIcons call and shared by every later icon column.
        /// </summary>
        private GridColumnsWithIconsHandler m_columnsWithIconsHandler;

        #region Init
        private void InitGrid()
        {
            #region Init
            this.PageCapacity = 300;
            // Selection changes and loss of focus both repaint the whole grid.
            this.SelectionChanged += OnSelectionChanged;
            LostFocus += OnSelectionChanged;

            this.BackColor = m_backColor;
            this.ForeColor = Main.CurrentTheme.Grid_ForeColor;

            #region Header
            this.Header_BackColor1 = Main.CurrentTheme.Grid_Header_BackColor1;
            this.Header_BackColor2 = Main.CurrentTheme.Grid_Header_BackColor2;
            this.Header_ForeColor = Main.CurrentTheme.Grid_Header_ForeColor;
            #endregion

            // resizeable
            this.AutoResizeCols = false;

            // border
            this.BorderWidth = 1;
            this.BorderStyle = iGBorderStyle.Flat;
            this.BorderColor = m_gridBorderColor;

            #region Cols header
            // System drawing is off, and AddDefaultColumn gives headers the FillBackground
            // custom-draw flag, so header backgrounds come from OnCustomDrawColHdrBackground.
            this.Header.DrawSystem = false;
            this.Header.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
            // Header height grows with the selected font size. A size of 3 gives 25 + 3 = 28
            // pixels, while a size of zero or below leaves 25, and the cast drops any fraction.
            // RecalculateRowHeight applies the same formula later.
            this.Header.Height = 25 + ((int)FontMapper.SelectedFontSize > 0 ? (int)FontMapper.SelectedFontSize : 0);
            this.Header.ForeColor = m_headerTextColor;
            this.Header.HotTrackForeColor = m_headerTextColor;
            this.Header.BackColor = m_backColor;
            this.Header.SolidSortIconColor = m_sortingArrowColor;
            #endregion

            #region Row header
            this.RowHeader.DrawSystem = false;
            this.RowHeader.Visible = true;
            this.RowHeader.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
            this.RowHeader.Width = 27;
            GridLines.ExtendMode = iGGridLinesMode.None;
            Header.SeparatingLine.Color = m_headerBorderColor;
            #endregion

            #region Data rows
            // Data rows follow the same rule with a base of 21, so a size of 3 gives 24 pixels.
            this.DefaultRow.Height = 21 + ((int)FontMapper.SelectedFontSize > 0 ? (int)FontMapper.SelectedFontSize : 0);
            #endregion

            #region Vertical scroll bar
            ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
            ScrollBarSettings.BackColor = m_vScrollBarBackColor;
            ScrollBarSettings.ForeColor = m_vScrollBarForeColor;
            ScrollBarSettings.UseXPStyles = false;
            #endregion

            #region Selection
            this.HighlightSelCells = true;
            this.SelectionMode = iGSelectionMode.MultiExtended;
            this.RowSelectionInCellMode = iGRowSelectionInCellModeTypes.TextOrRowHeader;
            // The foreground is cleared here and set again through Grid_Selection_ForeColor below,
            // which also covers the no-focus variant.
            this.SelCellsForeColor = System.Drawing.Color.Empty;
            this.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;

            this.UseSelectionCustomSettings = true;
            Grid_Selection_BackColor = Main.CurrentTheme.Grid_SelectedRow_BackColor;
            Grid_Selection_ForeColor = Main.CurrentTheme.Grid_SelectedRow_FontColor;
            Grid_Selection_BorderColor = Main.CurrentTheme.Grid_SelectedRow_BorderColor;
            this.HotTracking = false;
            #endregion

            StaySorted = false;

            #region Focus check
            ProcessEnter = true;
            ProcessTab = true;
            SingleClickEdit = true;
            #endregion

            #endregion


            this.LayoutObject.Flags = iGLayoutFlags.RowHeader | iGLayoutFlags.InfoBar | iGLayoutFlags.FooterRow | iGLayoutFlags.ClearEdges;
        }
        #endregion

        private void OnSelectionChanged(object sender, System.EventArgs eventArgs)
        {
            Invalidate();
        }

        /// <summary>
        /// Each assignment of a non-null menu subscribes that menu's Opening event, so EmptyMouse
        /// runs whenever the menu is about to open.
        /// </summary>
        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);

            if (this.ContextMenuStrip != null)
            {
                this.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            }
        }
        private void ContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            EmptyMouse();
        }

        /// <summary>
        /// Reapplies the height formula from InitGrid, for use after the FontMapper's selected size
        /// changes. Header rows and every existing data row are set explicitly to the new heights.
        /// </summary>
        public virtual void RecalculateRowHeight()
        {
            foreach (iGHdrRow row in Header.Rows)
            {
                row.Height = 25 + ((int)FontMapper.SelectedFontSize > 0 ? (int)FontMapper.SelectedFontSize : 0);
            }
            DefaultRow.Height = 21 + ((int)FontMapper.SelectedFontSize > 0 ? (int)FontMapper.SelectedFontSize : 0);
            foreach (iGRow row in Rows)
            {
                row.Height = DefaultRow.Height;
            }
        }


        /// <summary>
        /// Uses the dictionary indexer, so a key never registered through AddDefaultColumn throws
        /// KeyNotFoundException, whereas GetColumnFont treats such a key as non-numeric.
        /// </summary>
        public bool IsNumeric(string colKey)
        {
            return m_columnsIsNumericMapping[colKey];
        }

        /// <summary>
        /// Records the numeric flag first, and a repeated key overwrites the earlier flag. It then
        /// adds a centred text column with ellipsis trimming, cells that cannot be selected and a
        /// custom-filled header background. Passing isSortable as false turns sorting off, and
        /// lockColumn blocks moving and resizing.
        /// </summary>
        public iGCol AddDefaultColumn(string colKey, string colText, int colWidth, bool isNuermic, bool isSortable = true, bool alwaysRenderTextLeftToRight = false, bool lockColumn = false)
        {
            if (m_columnsIsNumericMapping.ContainsKey(colKey))
            {
                m_columnsIsNumericMapping[colKey] = isNuermic;
            }
            else
            {
                m_columnsIsNumericMapping.Add(colKey, isNuermic);
            }
            iGCol column = this.Cols.Add(colKey, colText);
            column.CellStyle.Type = iGCellType.Text;
            column.SortType = iGSortType.Auto;
            column.CellStyle.ReadOnly = iGBool.False;
            column.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
            column.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            column.CellStyle.ImageAlign = iGContentAlignment.MiddleCenter;
            column.CellStyle.AlwaysRenderTextLeftToRight = alwaysRenderTextLeftToRight ? iGBool.False : iGBool.True;
            column.Width = colWidth;
            column.ColHdrStyle.CustomDrawFlags = iGCustomDrawFlags.FillBackground;
            column.CellStyle.TextTrimming = iGStringTrimming.EllipsisWord;
            column.ColHdrStyle.TextTrimming = iGStringTrimming.EllipsisWord;
            column.CellStyle.Selectable = iGBool.False;
            if (!isSortable)
            {
                column.SortType = iGSortType.None;
            }
            // A locked column keeps its place and width.
            if (lockColumn)
            {
                column.AllowMoving = false;
                column.AllowSizing = false;
            }
            return column;
        }

        /// <summary>A text column: not numeric, sortable.</summary>
        public iGCol AddDefaultColumn(string colKey, string colText, int colWidth)
        {
            return AddDefaultColumn(colKey, colText, colWidth, false);
        }

        /// <summary>
        /// Builds on AddDefaultColumn, then makes the cells custom-draw their value and left-aligns
        /// the header. It passes the icon list to the shared handler under the column key.
        /// </summary>
        public iGCol AddColumnWithIcons(string colKey, string colText, int colWidth, bool isNumeric, List<ColumIconDetails> columnsIcons, bool isSortable = true, bool alwaysRenderTextLeftToRight = false)
        {
            iGCol column = this.AddDefaultColumn(colKey, colText, colWidth, isNumeric, isSortable, false);
            column.CellStyle.CustomDrawFlags = iGCustomDrawFlags.DrawValue;
            column.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;

            if (this.m_columnsWithIconsHandler == null)
            {
                m_columnsWithIconsHandler = new GridColumnsWithIconsHandler(this);
            }
            this.m_columnsWithIconsHandler.AddColumn(colKey, columnsIcons);
            return column;
        }

        /// <summary>
        /// Draws a one-pixel border one pixel shorter than the bounds, then fills the inside with a
        /// vertical gradient from header colour 1 at the top to colour 2 at the bottom, and only
        /// then runs the base class. For bounds of 100 by 25 at (0,0), the fill rectangle is
        /// (1,1,99,24) and the gradient runs from y=1 to y=24.
        /// </summary>
        protected override void OnCustomDrawColHdrBackground(iGCustomDrawColHdrEventArgs e)
        {
            #region Draw the custom border
            using (Pen borderPen = new Pen(this.m_headerBorderColor))
            {
                //draw the column header border on the buttom
                e.Graphics.DrawRectangle(borderPen,
                    new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 1));
            }
            #endregion


            #region Make the top-down = color1 - color2
            using (LinearGradientBrush gradientBrush = new LinearGradientBrush(new Point(0, e.Bounds.Top + 1),
                new Point(0, e.Bounds.Bottom - 1), this.m_headerBackColor1, this.m_headerBackColor2))
            {
                e.Graphics.FillRectangle(gradientBrush, new Rectangle(e.Bounds.X+1, e.Bounds.Y+1, e.Bounds.Width-1, e.Bounds.Height - 1));
            }
            #endregion

            base.OnCustomDrawColHdrBackground(e);
        }

        /// <summary>
        /// Default painting is switched off. The cell gets an outer border in the grid border
        /// colour, an inner border in the header border colour and a vertical gradient fill in the
        /// header colours.
        /// </summary>
        protected override void OnCustomDrawRowHdrBackground(iGCustomDrawRowHdrBackgroundEventArgs e)
        {
            e.DoDefault = false;

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            #region Draws the black bottom-up line
            using (Pen borderPen = new Pen(this.m_gridBorderColor))
            {
                e.Graphics.DrawRectangle(borderPen,
                    new Rectangle(e.Bounds.X, e.Bounds.Y - 1, e.Bounds.Width, e.Bounds.Height));
            }
            #endregion

            #region Draws the shape of the selection
            using (Pen borderPen = new Pen(this.m_headerBorderColor))
            {
                e.Graphics.DrawRectangle(borderPen,
                    new Rectangle(e.Bounds.X + 1, e.Bounds.Y, e.Bounds.Width - 2,
                        e.Bounds.Height - 2));
            }
            #endregion

            #region Fill the background of the row header
            System.Drawing.Rectangle rect = System.Drawing.Rectangle.Empty;//reset

            // When RowIndex is -1, the fill is inset one pixel at the top and bottom; any other
            // row fills its full height from the top. Bounds too small for the checks leave rect
            // empty, and the fill is skipped, because LinearGradientBrush throws for a rectangle
            // of zero width or height.
            if (e.RowIndex == -1)
            {                
                if (e.Bounds.Width > 3 && e.Bounds.Height > 1)
                {
                    rect = new Rectangle(e.Bounds.X + 1, e.Bounds.Y + 1, e.Bounds.Width - 1,
                        e.Bounds.Height - 2);

                }
            }
            else
            {
                if (e.Bounds.Width > 3 && e.Bounds.Height > 3)
                {
                    rect = new Rectangle(e.Bounds.X + 1, e.Bounds.Y, e.Bounds.Width - 1,
                                e.Bounds.Height);
                }
            }

            if (!rect.IsEmpty)
            {
                using (LinearGradientBrush gradientBrush = new LinearGradientBrush(rect,
                      this.m_headerBackColor1, this.m_headerBackColor2, LinearGradientMode.Vertical))
                {
                    e.Graphics.FillRectangle(gradientBrush, rect);
                }
            }
            #endregion
        }

        private int m_curRowIndex;
        private int m_curColIndex;
        /// <summary>
        /// The current row index
        /// </summary>
        public int CurRowIndex
        {
            // The getter clamps the stored value into 0..Rows.Count-1 and writes the result back.
            // With 5 rows, a stored 9 becomes 4. With no rows, it becomes -1 and then 0, so 0 is
            // returned even though no row exists.
            get
            {
                if (m_curRowIndex >= Rows.Count)
                    m_curRowIndex = Rows.Count - 1;
                if (m_curRowIndex < 0)
                    m_curRowIndex = 0;
                return m_curRowIndex;
            }
            set { m_curRowIndex = value; }
        }
        /// <summary>
        /// The current col index
        /// </summary>
        public int CurColIndex
        {
            // Same clamping, against Cols.Count.
            get
            {
                if (m_curColIndex >= Cols.Count)
                    m_curColIndex = Cols.Count - 1;
                if (m_curColIndex < 0)
                    m_curColIndex = 0;
                return m_curColIndex;
            }
            set { m_curColIndex = value; }
        }
        private Point m_MouseLocation;
        /// <summary>
        /// Last location of the mouse over the grid
        /// </summary>
        public Point MouseLocation
        {
            get { return m_MouseLocation; }
            set { m_MouseLocation = value; }
        }

        private Common.FontMapper m_FontMapper;

        /// <summary>
        /// Records the pointer position and the row and column under it. When the pointer is
        /// outside every row or column, the previous index is kept.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            MouseLocation = new Point(e.X, e.Y);

            if (Rows.FromY(e.Y) != null)
            {
                CurRowIndex = Rows.FromY(e.Y).Index;
            }
            if (Cols.FromX(e.X) != null)
            {
                CurColIndex = Cols.FromX(e.X).Index;
            }            
        }

        private void OnHideToolTip(object sender, iGToolTip e)
        {
            FenvoVo.ToolTips.ToolTipService.Instance.Hide(FenvoVo.ToolTips.ToolTipType.CustomTextToolTip);
        }

        /// <summary>
        /// Routes iGrid's tooltip request to the shared CustomTextToolTip and converts the
        /// grid-relative point to screen coordinates; OnHideToolTip hides the same tooltip type.
        /// </summary>
        private void OnShowToolTip(object sender, iGToolTip e)
        {
            CustomTextToolTip.Instance.ToolTipText = e.ToolTipText;
            ToolTipService.Instance.Show(CustomTextToolTip.Instance, this, this.PointToScreen(new Point(e.X, e.Y)));
        }
        #endregion

        #region Export With Headers
        /// <summary>
        /// Both copy methods and both Excel methods put text on the clipboard and differ only in
        /// the option flags they pass to GetExportedData. Passing true to SetDataObject keeps the
        /// data on the clipboard after the application exits.
        /// </summary>
        public void DoExportToCopyWithHeaders()
        {
            Clipboard.SetDataObject(this.GetExportedData(GridExportingData.ExportGridDataOption.Copy | GridExportingData.ExportGridDataOption.IncludeHeaders).ExportDataString(), true);
        }
        public void DoExportToCopy()
        {
            Clipboard.SetDataObject(this.GetExportedData(GridExportingData.ExportGridDataOption.Copy).ExportDataString(), true);
        }
        #endregion

        #region Export With Headers
        /// <summary>
        /// The Excel form also goes to the clipboard, with data cells turned into references as
        /// GetExportedData builds them.
        /// </summary>
        public void DoExportToExcelWithHeaders()
        {
            Clipboard.SetDataObject(this.GetExportedData(GridExportingData.ExportGridDataOption.ExportToExcel | GridExportingData.ExportGridDataOption.IncludeHeaders).ExportDataString(), true);
        }
        #endregion

        #region Export To Excel
        public void DoExportToExcel()
        {
            Clipboard.SetDataObject(this.GetExportedData(GridExportingData.ExportGridDataOption.ExportToExcel).ExportDataString(), true);
        }
        #endregion

        /// <summary>
        /// Builds a rows-by-columns array sized for all data rows, plus the header rows when
        /// headers are included. Each cell goes to its column's Order index, so moved columns
        /// export in their visible positions. Every cell is stored with an IsIgnored flag from
        /// IsCellIgnored instead of being left out, and the whole array goes to ExportedDataInfo.
        /// </summary>
        private GridExportingData.ExportedDataInfo GetExportedData(GridExportingData.ExportGridDataOption expotedDataOption)
        {
            bool isCoppyWithHeaderRequier = expotedDataOption.HasFlag(GridExportingData.ExportGridDataOption.IncludeHeaders);
            bool isExportToExcelRequied = expotedDataOption.HasFlag(GridExportingData.ExportGridDataOption.ExportToExcel);
            int rowsCount = this.Rows.Count;
            if (isCoppyWithHeaderRequier)
            {
                rowsCount += this.Header.Rows.Count;
            }
            ExportedCellInfo[,] strArray = new ExportedCellInfo[rowsCount, this.Cols.Count];
            int row = 0;
            if (isCoppyWithHeaderRequier)
            {
                // Header rows are written from the highest index down to 0, so the last header row
                // becomes the first exported line.
                for (int index = this.Header.Rows.Count - 1; index >= 0; --index)
                {
                    for (int col1 = 0; col1 < this.Cols.Count; col1++)
                    {
                        ExportedCellInfo exportedCellInfo = new ExportedCellInfo();
                        exportedCellInfo.IsIgnored = this.IsCellIgnored(true, index, col1);
                        exportedCellInfo.Value = ConversionUtils.ToString(this.Header.Cells[index, col1].Value);
                        strArray[row, this.Cols[col1].Order] = exportedCellInfo;
                    }
                    ++row;
                }
            }
            foreach (iGRow rowM in this.Rows)
            {
                foreach (iGCell rowCell in rowM.Cells)
                {
                    ExportedCellInfo exportedCellInfo = new ExportedCellInfo();
                    exportedCellInfo.IsIgnored = this.IsCellIgnored(false, rowCell.RowIndex, rowCell.ColIndex);
                    exportedCellInfo.Value = ConversionUtils.ToString(rowCell.Value);
                    // In Excel mode, a data cell whose row key is non-empty becomes a reference;
                    // the listed columns keep their plain text value.
                    if (isExportToExcelRequied && rowCell.RowKey != null && rowCell.RowKey != string.Empty)
                    {
                        if (rowCell.ColKey == GridColumns.IS_RECORD_STARRED_COLUMN
                              || rowCell.ColKey == GridColumns.OPEN_IN_SYMBOL_TYPE_COLUMN_NAME
                              || rowCell.ColKey == GridColumns.CONTRACT_TYPE_COLUMN_NAME
                              || rowCell.ColKey == GridColumns.CONTRACT_TYPE_COLUMN_NAME)
                        {
                            exportedCellInfo.Value = ConversionUtils.ToString(rowCell.Value);
                        }
                        else
                        {
                            // The cell is written as the DDE server's item (nDdeServer: topic "$"
                            // column) rather than its displayed value. Row key "1010.SMP" and column
                            // key "LAST" give "RS.1010.SMP$LAST".
                            exportedCellInfo.Value = "RS." + rowCell.RowKey + "$" + rowCell.ColKey;
                        }
                    }
                    // When a handler is attached, it has the last word on every data cell,
                    // including cells that IsCellIgnored flagged.
                    if (this.ExportedCellInfoRequested != null)
                    {
                        iGExportCellDataEventArgs cellInfoEventArgs = new iGExportCellDataEventArgs(rowCell.RowIndex, rowCell.ColIndex, expotedDataOption);
                        this.ExportedCellInfoRequested(cellInfoEventArgs);
                        exportedCellInfo = cellInfoEventArgs.ExportedCellInfo;
                    }
                    strArray[row, rowCell.Col.Order] = exportedCellInfo;
                }
                ++row;
            }
            return new GridExportingData.ExportedDataInfo(strArray);
        }

        /// <summary>
        /// Header cells are checked only against selected cells. A header cell is ignored when
        /// cells are selected and none lies in its column, or when its column is hidden or has zero
        /// width. With no selected cells, no header cell is ignored.
        /// </summary>
        private bool IsCellIgnored(bool isHeader, int rowIndex, int colIndex)
        {
            bool result = false;
            if (isHeader)
            {
                bool found = false;
                if (this.SelectedCells.Count > 0)
                {
                    foreach (iGCell cell in this.SelectedCells)
                    {
                        if (colIndex == cell.ColIndex)
                        {
                            found = true;
                            break;
                        }

                    }
                    if (!found)
                    {
                        result = true;
                    }
                    else
                    {
                        result = !this.Cols[colIndex].Visible || this.Cols[colIndex].Width == 0;
                    }

                }
            }
            else
            {
                // When any row is selected, cells of unselected rows are ignored. Otherwise, when
                // any cell is selected, unselected cells are ignored. Among the kept cells, those
                // in hidden rows, hidden columns or zero-width columns are ignored too. With no
                // selection at all, every data cell is exported.
                var row = this.Rows[rowIndex];
                var rowCell = this.Cells[rowIndex, colIndex];
                if (this.SelectedRows.Count > 0)
                {
                    if (!row.Selected)
                    {
                        result = true;
                    }
                    else
                    {
                        result = !rowCell.Row.Visible || !rowCell.Col.Visible || rowCell.Col.Width == 0;
                    }
                }
                else
                {
                    if (this.SelectedCells.Count > 0)
                    {
                        if (!rowCell.Selected)
                        {
                            result = true;
                        }
                        else
                        {
                            result = !rowCell.Row.Visible || !rowCell.Col.Visible || rowCell.Col.Width == 0;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// True when more than one row or more than one cell is selected; one selected row together
        /// with one selected cell still returns false.
        /// </summary>
        public bool IsGridInMultiSelectionMode()
        {
            bool result = false;
            if (this.SelectedRows != null && this.SelectedRows.Count > 1)
            {
                result = true;
            }
            else if (this.SelectedCells != null && this.SelectedCells.Count > 1)
            {
                result = true;
            }
            return result;
        }
    }
    #endregion
}
