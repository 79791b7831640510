// A small working replacement for the outside grid control EvteRio.Windows.iGridLib.iGrid, which no
// package registry serves (only its printing part is in the first commit, 011_EvteRio). Written from
// its callers: a control that holds columns and rows of cells with values, styles and formats, paints
// them, sorts by a column header click, selects, scrolls, and raises the events the screens handle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ScrollBar;

namespace EvteRio.Windows.iGridLib
{
    public class iGrid : Control, ISupportInitialize
    {
        const int DividerHitWidth = 3;
        iGTextBox textBox;
        iGCell editingCell;
        const int TreeButtonIndent = 2;
        static readonly Size TreeButtonSize = new Size(9, 9);

        readonly iGColCollection cols;
        readonly iGRowCollection rows;
        readonly iGCellCollection cells;
        readonly iGHeader header;
        readonly iGRowHeader rowHeader;
        readonly iGSortObject sortObject;
        readonly iGSortObject groupObject;
        readonly iGScrollBar vScrollBar;
        readonly iGScrollBar hScrollBar;
        readonly List<iGRow> selectedRows = new List<iGRow>();
        readonly List<iGCell> selectedCells = new List<iGCell>();
        iGCell curCell;
        iGCell hotCell;
        iGCol resizingCol;
        iGRow resizingRow;
        iGCell selectingCell;
        bool toolTipShown;
        int resizingStartX;
        int resizingStartWidth;
        int updateCount;
        iGBorderStyle borderStyle = iGBorderStyle.Flat;

        public readonly iGGridLines GridLines = new iGGridLines();
        public readonly iGFrozenArea FrozenArea = new iGFrozenArea();
        public readonly iGTreeLines TreeLines = new iGTreeLines();
        public readonly iGGroupBox GroupBox = new iGGroupBox();
        public readonly iGDefaultRow DefaultRow = new iGDefaultRow();
        /// <summary>The styles new columns take.</summary>
        public readonly iGColPattern DefaultCol = new iGColPattern();
        /// <summary>The style of the row text cells.</summary>
        public readonly iGColPattern RowTextCol = new iGColPattern();
        public readonly iGScrollBarSettings ScrollBarSettings = new iGScrollBarSettings();
        public readonly iGLayout LayoutObject;

        public iGSelectionMode SelectionMode = iGSelectionMode.One;
        public bool RowMode;
        public iGRowSelectionInCellModeTypes RowSelectionInCellMode;
        public bool HighlightSelCells = true;
        public Color SelCellsBackColor = SystemColors.Highlight;
        public Color SelCellsForeColor = SystemColors.HighlightText;
        public Color SelCellsBackColorNoFocus = SystemColors.ControlDark;
        public Color SelCellsForeColorNoFocus = SystemColors.HighlightText;
        public bool HotTracking;
        public iGCol TreeCol;
        public int LevelIndent = 16;
        public bool RowTextVisible;
        public int RowTextStartColNear;
        public int RowTextEndColFar;
        public Color CellCtrlBackColor = SystemColors.Window;
        public bool ColorizeRowLevelIndent;
        public bool StaySorted;
        /// <summary>When set, Sort keeps every row under its parent (the nearest row above it with a lower level).</summary>
        public bool SortByLevels;
        public bool AutoResizeCols;
        public bool ProcessEnter;
        public bool ProcessTab;
        public bool SingleClickEdit;
        public ImageList ImageList;
        public bool UseGridCustomSelectionSettings;
        /// <summary>Whether a dotted rectangle marks the current cell while the grid has the focus.</summary>
        public bool FocusRect = true;
        public Color SelCellsBorderColor = Color.Empty;
        public Color BorderColor = SystemColors.ControlDark;
        /// <summary>How many rows the grid makes room for at a time; rows beyond it are still added.</summary>
        public int PageCapacity;

        public event iGCellDynamicFormattingEventHandler CellDynamicFormatting;
        public event iGCustomDrawCellEventHandler CustomDrawCellBackground;
        public event iGCustomDrawCellEventHandler CustomDrawCellForeground;
        public event iGCustomDrawCellGetWidthEventHandler CustomDrawCellGetWidth;
        public event iGCustomDrawColHdrEventHandler CustomDrawColHdrBackground;
        public event iGCustomDrawColHdrEventHandler CustomDrawColHdrForeground;
        public event iGCellMouseDownEventHandler CellMouseDown;
        public event iGCellMouseUpEventHandler CellMouseUp;
        public event iGCellMouseMoveEventHandler CellMouseMove;
        public event iGCellDoubleClickEventHandler CellDoubleClick;
        public event iGCellMouseEnterLeaveEventHandler CellMouseEnter;
        public event iGCellMouseEnterLeaveEventHandler CellMouseLeave;
        public event iGColHdrClickEventHandler ColHdrClick;
        public event iGColWidthEventHandler ColWidthChanging;
        public event iGColDividerDoubleClickEventHandler ColDividerDoubleClick;
        public event iGRowDividerDoubleClickEventHandler RowDividerDoubleClick;
        public event iGCustomSortEventHandler CustomSort;
        public event iGRequestCellToolTipTextEventHandler RequestCellToolTipText;
        public event EventHandler BeforeContentsSorted;
        public event EventHandler AfterContentsSorted;
        public event EventHandler SelectionChanged;
        public event EventHandler CurCellChanged;
        public event EventHandler CurRowChanged;
        public event EventHandler HScrollBarValueChanged;
        public event EventHandler VScrollBarValueChanged;
        public event EventHandler VScrollBarVisibleChanged;
        public event iGCellBeforeMouseEventHandler CellBeforeMouseDown;
        public event iGCellBeforeMouseEventHandler CellBeforeMouseUp;
        public event iGCellBeforeMouseEventHandler CellBeforeMouseMove;
        public event iGSelectionStartEndChangeEventHandler SelectionStartChange;
        public event iGSelectionStartEndChangeEventHandler SelectionEndChange;
        public event iGRowHdrMouseDownEventHandler RowHdrMouseDown;
        public event iGShowToolTip ShowToolTip;
        public event iGShowToolTip HideToolTip;
        public event iGCellDynamicContentsEventHandler CellDynamicContents;
        public event iGCellDrawnImageEventHandler CellDrawnImage;
        public event iGRowHeightEventHandler RowHeightChanging;
        public event iGColRemovedEventHandler ColumRemoved;
        public event iGColVisibleChangedEventHandler ColumnVisibleChanged;
        public event iGColOrderChangedEventHandler ColOrderChanged;
        public event iGColHdrMouseUpEventHandler ColHdrMouseUp;
        public event iGCellDataUpdatedEventHandler CellDataUpdated;
        public event iGBeforeCommitEditEventHandler BeforeCommitEdit;
        public event iGAfterCommitEditEventHandler AfterCommitEdit;
        public event iGTextBoxKeyDownEventHandler TextBoxKeyDown;
        public event iGTextBoxKeyPressEventHandler TextBoxKeyPress;
        public event iGRowVisibleChangedEventHandler RowVisibleChanged;
        public event iGRowAddRemoveEventHandler RowsRemoved;
        public event iGColAddEventHandler ColsAdded;
        public event iGRequestRowResizeEventHandler RequestRowResize;
        public event iGCustomDrawRowHdrForegroundEventHandler CustomDrawRowHdrForeground;
        public iGRowResizeMode RowResizeMode;

        public iGrid()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
            cols = new iGColCollection(this);
            rows = new iGRowCollection(this);
            cells = new iGCellCollection(this);
            header = new iGHeader(this);
            rowHeader = new iGRowHeader(this);
            sortObject = new iGSortObject(this);
            groupObject = new iGSortObject(this);
            LayoutObject = new iGLayout(this);
            vScrollBar = new iGScrollBar(this, new System.Windows.Forms.VScrollBar());
            hScrollBar = new iGScrollBar(this, new System.Windows.Forms.HScrollBar());
            hScrollBar.ValueChanged += delegate (object sender, EventArgs e)
            {
                if (HScrollBarValueChanged != null) HScrollBarValueChanged(this, e);
            };
            vScrollBar.ValueChanged += delegate (object sender, EventArgs e)
            {
                if (VScrollBarValueChanged != null) VScrollBarValueChanged(this, e);
            };
            vScrollBar.Inner.VisibleChanged += delegate (object sender, EventArgs e)
            {
                if (VScrollBarVisibleChanged != null) VScrollBarVisibleChanged(this, e);
            };
            BackColor = SystemColors.Window;
            ForeColor = SystemColors.WindowText;
        }

        #region Parts
        public iGColCollection Cols { get { return cols; } }

        public iGRowCollection Rows { get { return rows; } }

        public iGCellCollection Cells { get { return cells; } }

        public iGHeader Header { get { return header; } }

        public iGRowHeader RowHeader { get { return rowHeader; } }

        public iGSortObject SortObject { get { return sortObject; } }

        public iGSortObject GroupObject { get { return groupObject; } }

        public iGScrollBar VScrollBar { get { return vScrollBar; } }

        public iGScrollBar HScrollBar { get { return hScrollBar; } }

        public iGBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                UpdateScrollBars();
            }
        }

        int borderWidth = 1;

        public int BorderWidth
        {
            get { return borderWidth; }
            set
            {
                borderWidth = value;
                UpdateScrollBars();
            }
        }

        int BorderWidthInPixels { get { return borderStyle == iGBorderStyle.None ? 0 : borderWidth; } }

        internal int HeaderTop { get { return BorderWidthInPixels; } }

        internal int CellsTop { get { return HeaderTop + (header.Visible ? header.Height : 0); } }

        internal int CellsLeft { get { return BorderWidthInPixels + (rowHeader.Visible ? rowHeader.Width : 0); } }

        /// <summary>The client area rows and columns can show in, without scroll bars and borders.</summary>
        Rectangle CellsArea
        {
            get
            {
                int right = ClientSize.Width - BorderWidthInPixels - (vScrollBar.Visible ? vScrollBar.Width : 0);
                int bottom = ClientSize.Height - BorderWidthInPixels - (hScrollBar.Visible ? hScrollBar.Height : 0);
                return Rectangle.FromLTRB(CellsLeft, CellsTop, Math.Max(CellsLeft, right), Math.Max(CellsTop, bottom));
            }
        }
        #endregion

        #region Current cell and selection
        public iGCell CurCell
        {
            get { return curCell; }
            set
            {
                iGRow oldRow = curCell != null ? curCell.Row : null;
                curCell = value;
                if (CurCellChanged != null) CurCellChanged(this, EventArgs.Empty);
                if (CurRowChanged != null && (value != null ? value.Row : null) != oldRow) CurRowChanged(this, EventArgs.Empty);
                Invalidate();
            }
        }

        public iGRow CurRow
        {
            get { return curCell == null ? null : curCell.Row; }
            set
            {
                // As in the grid, the row made current becomes the selection.
                if (value != null && SelectionMode != iGSelectionMode.None && !selectedRows.Contains(value))
                {
                    selectedRows.Clear();
                    selectedCells.Clear();
                    SelectRow(value, true);
                }
                CurCell = value == null ? null : value.Cells[cols.Count > 0 ? 0 : -1];
            }
        }

        public void SetCurRow(int rowIndex)
        {
            CurRow = rows[rowIndex];
        }

        public IList<iGRow> SelectedRows { get { return selectedRows.AsReadOnly(); } }

        public IList<iGCell> SelectedCells { get { return selectedCells.AsReadOnly(); } }

        internal bool IsRowSelected(iGRow row)
        {
            return selectedRows.Contains(row);
        }

        internal bool IsCellSelected(iGCell cell)
        {
            return selectedCells.Contains(cell) || selectedRows.Contains(cell.Row);
        }

        internal void SelectRow(iGRow row, bool selected)
        {
            if (selected == selectedRows.Contains(row)) return;
            if (selected) selectedRows.Add(row);
            else selectedRows.Remove(row);
            OnSelectionChanged();
        }

        internal void SelectCell(iGCell cell, bool selected)
        {
            if (selected == selectedCells.Contains(cell)) return;
            if (selected) selectedCells.Add(cell);
            else selectedCells.Remove(cell);
            OnSelectionChanged();
        }

        internal void ClearSelectionLists()
        {
            selectedRows.Clear();
            selectedCells.Clear();
            curCell = null;
            hotCell = null;
        }

        void OnSelectionChanged()
        {
            if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
            Invalidate();
        }

        /// <summary>Selects the clicked cell, or its whole row, as the selection mode allows.</summary>
        void SelectOnClick(iGCell cell, bool wholeRow)
        {
            if (SelectionMode == iGSelectionMode.None)
            {
                CurCell = cell;
                return;
            }
            bool extend = SelectionMode != iGSelectionMode.One && (ModifierKeys & Keys.Control) == Keys.Control;
            bool range = SelectionMode == iGSelectionMode.MultiExtended && (ModifierKeys & Keys.Shift) == Keys.Shift && curCell != null;
            if (range)
            {
                int from = Math.Min(curCell.RowIndex, cell.RowIndex);
                int to = Math.Max(curCell.RowIndex, cell.RowIndex);
                selectedRows.Clear();
                selectedCells.Clear();
                for (int i = from; i <= to; i++)
                {
                    if (wholeRow) selectedRows.Add(rows[i]);
                    else selectedCells.Add(rows[i].Cells[cell.ColIndex]);
                }
                OnSelectionChanged();
                return;
            }
            if (!extend)
            {
                selectedRows.Clear();
                selectedCells.Clear();
            }
            if (wholeRow) SelectRow(cell.Row, !(extend && selectedRows.Contains(cell.Row)));
            else SelectCell(cell, !(extend && selectedCells.Contains(cell)));
            CurCell = cell;
            OnSelectionChanged();
        }

        /// <summary>Does a keyboard or menu action; the grid has no cell editor, so the edit actions leave it as it is.</summary>
        public void PerformAction(iGActions action)
        {
            switch (action)
            {
                case iGActions.SelectAllRows:
                    selectedRows.Clear();
                    selectedRows.AddRange(rows.items);
                    OnSelectionChanged();
                    break;
                case iGActions.SelectAllCells:
                case iGActions.SelectAll:
                    selectedCells.Clear();
                    foreach (iGRow row in rows.items)
                        foreach (iGCell cell in row.Cells)
                            selectedCells.Add(cell);
                    OnSelectionChanged();
                    break;
                case iGActions.ClearSelectedCells:
                    selectedCells.Clear();
                    OnSelectionChanged();
                    break;
                case iGActions.FocusCurrentCell:
                    Focus();
                    if (curCell != null) curCell.EnsureVisible();
                    break;
                case iGActions.DeselectAllRows:
                    selectedRows.Clear();
                    OnSelectionChanged();
                    break;
                case iGActions.ClearSelectedCells_CurrentCell:
                case iGActions.ClearSelection:
                case iGActions.Escape:
                    selectedCells.Clear();
                    curCell = null;
                    OnSelectionChanged();
                    break;
                case iGActions.GoFirst:
                    if (rows.Count > 0 && cols.Count > 0) CurCell = rows[0].Cells[0];
                    break;
                case iGActions.GoLastRow:
                    if (rows.Count > 0 && cols.Count > 0) CurCell = rows[rows.Count - 1].Cells[curCell == null ? 0 : curCell.ColIndex];
                    break;
                case iGActions.GoRight:
                    if (curCell != null && curCell.ColIndex < cols.Count - 1) CurCell = curCell.Row.Cells[curCell.ColIndex + 1];
                    break;
            }
        }
        #endregion

        #region Updating
        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0) updateCount--;
            if (updateCount == 0)
            {
                UpdateScrollBars();
                Invalidate();
            }
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        internal void OnRowsChanged()
        {
            if (curCell != null && !rows.Contains(curCell.Row)) curCell = null;
            UpdateScrollBars();
            Invalidate();
        }

        internal void OnRowsRemoved(int rowIndex, int rowCount)
        {
            if (RowsRemoved != null) RowsRemoved(this, new iGRowAddRemoveEventArgs(rowIndex, rowCount));
        }

        internal void OnColsAdded(int colIndex, int colCount)
        {
            if (ColsAdded != null) ColsAdded(this, new iGColAddEventArgs(colIndex, colCount));
        }

        internal void OnRowVisibleChanged(iGRow row)
        {
            if (RowVisibleChanged != null) RowVisibleChanged(this, new iGRowVisibleChangedEventArgs(row.Index, row.Visible));
        }

        internal void OnCellDataUpdated(iGCell cell, object oldValue)
        {
            if (CellDataUpdated != null) CellDataUpdated(this, new iGCellDataUpdatedEventArgs(cell.RowIndex, cell.ColIndex, oldValue, cell.Value));
            Invalidate();
        }

        internal void OnColRemoved(int colIndex, string colKey)
        {
            if (curCell != null && !cols.items.Contains(curCell.Col)) curCell = null;
            selectedCells.RemoveAll(cell => !cols.items.Contains(cell.Col));
            if (ColumRemoved != null) ColumRemoved(this, new iGColRemoveEventArgs(colIndex, colKey));
            UpdateScrollBars();
        }

        internal void OnColVisibleChanged(iGCol col)
        {
            if (ColumnVisibleChanged != null) ColumnVisibleChanged(this, new iGColVisibleChangedEventArgs(col.Index, col.Key, col.Visible));
            UpdateScrollBars();
        }

        internal void OnColOrderChanged(iGCol col)
        {
            if (ColOrderChanged != null) ColOrderChanged(this, new iGColOrderChangedEventArgs(col.Index));
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBars();
        }

        /// <summary>Sizes, places and shows the scroll bars for the rows and columns there are.</summary>
        internal void UpdateScrollBars()
        {
            if (updateCount > 0 || vScrollBar == null || hScrollBar == null) return;
            int contentHeight = 0;
            foreach (iGRow row in rows.items)
                if (row.Visible) contentHeight += row.Height;
            int contentWidth = 0;
            foreach (iGCol col in cols.items)
                if (col.Visible) contentWidth += col.Width;
            int border = BorderWidthInPixels;
            int viewHeight = ClientSize.Height - CellsTop - border;
            int viewWidth = ClientSize.Width - CellsLeft - border;
            bool showV = vScrollBar.ShouldShow(contentHeight > viewHeight);
            if (showV) viewWidth -= vScrollBar.Width;
            bool showH = hScrollBar.ShouldShow(contentWidth > viewWidth);
            if (showH)
            {
                viewHeight -= hScrollBar.Height;
                if (!showV && vScrollBar.ShouldShow(contentHeight > viewHeight))
                {
                    showV = true;
                    viewWidth -= vScrollBar.Width;
                }
            }
            vScrollBar.SetRange(contentHeight, Math.Max(1, viewHeight));
            hScrollBar.SetRange(contentWidth, Math.Max(1, viewWidth));
            vScrollBar.Inner.Bounds = new Rectangle(ClientSize.Width - border - vScrollBar.Width, border, vScrollBar.Width, Math.Max(0, ClientSize.Height - 2 * border - (showH ? hScrollBar.Height : 0)));
            hScrollBar.Inner.Bounds = new Rectangle(border, ClientSize.Height - border - hScrollBar.Height, Math.Max(0, ClientSize.Width - 2 * border - (showV ? vScrollBar.Width : 0)), hScrollBar.Height);
            vScrollBar.Visible = showV;
            hScrollBar.Visible = showH;
            Invalidate();
        }

        internal void EnsureRowVisible(iGRow row)
        {
            int top = 0;
            foreach (iGRow other in rows.items)
            {
                if (other == row) break;
                if (other.Visible) top += other.Height;
            }
            int viewHeight = CellsArea.Height;
            if (top < vScrollBar.Value) vScrollBar.Value = top;
            else if (top + row.Height > vScrollBar.Value + viewHeight) vScrollBar.Value = top + row.Height - viewHeight;
        }
        #endregion

        #region Styles and formats
        static iGStyleBase[] Styles(iGCell cell)
        {
            return new iGStyleBase[] { cell.Style, cell.Row.CellStyle, cell.Col.CellStyle };
        }

        internal Color GetEffectiveBackColor(iGCell cell)
        {
            if (!cell.BackColor.IsEmpty) return cell.BackColor;
            foreach (iGStyleBase style in Styles(cell))
                if (style != null && !style.BackColor.IsEmpty) return style.BackColor;
            return BackColor;
        }

        internal Color GetEffectiveForeColor(iGCell cell)
        {
            if (!cell.ForeColor.IsEmpty) return cell.ForeColor;
            foreach (iGStyleBase style in Styles(cell))
                if (style != null && !style.ForeColor.IsEmpty) return style.ForeColor;
            return ForeColor;
        }

        internal Font GetEffectiveFont(iGCell cell)
        {
            if (cell.Font != null) return cell.Font;
            return GetCellFontFromStyles(cell.RowIndex, cell.ColIndex, cell.Style, cell.Row.CellStyle, cell.Col.CellStyle, false);
        }

        /// <summary>The first font the cell, row and column styles set, else the grid's font.</summary>
        public virtual Font GetCellFontFromStyles(int rowIndex, int colIndex, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle, bool isHeader)
        {
            foreach (iGStyleBase style in new iGStyleBase[] { cellStyle, rowStyle, colStyle })
                if (style != null && style.Font != null) return style.Font;
            return Font;
        }

        iGContentAlignment GetEffectiveTextAlign(iGCell cell)
        {
            if (cell.TextAlign != iGContentAlignment.NotSet) return cell.TextAlign;
            foreach (iGStyleBase style in Styles(cell))
                if (style != null && style.TextAlign != iGContentAlignment.NotSet) return style.TextAlign;
            return iGContentAlignment.MiddleLeft;
        }

        static T FirstSet<T>(iGCell cell, Func<iGStyleBase, T> read, T notSet)
        {
            foreach (iGStyleBase style in Styles(cell))
                if (style != null && !Equals(read(style), notSet)) return read(style);
            return notSet;
        }

        /// <summary>The cell's value as text, formatted with its own format string or else the first of its styles.</summary>
        internal string FormatCellValue(iGCell cell)
        {
            object value = cell.Value;
            if (value == null) return string.Empty;
            string format = cell.FormatString ?? FirstSet(cell, style => style.FormatString, null);
            IFormatProvider provider = FirstSet(cell, style => style.FormatProvider, null);
            if (!string.IsNullOrEmpty(format))
                return string.Format(provider, format.Contains("{") ? format : "{0:" + format + "}", value);
            IFormattable formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, provider) : value.ToString();
        }

        static StringFormat CreateStringFormat(iGContentAlignment align, iGStringTrimming trimming)
        {
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            int value = (int)align;
            format.Alignment = (value & 0x111) != 0 ? StringAlignment.Near : (value & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Far;
            format.LineAlignment = value <= 4 ? StringAlignment.Near : value <= 64 ? StringAlignment.Center : StringAlignment.Far;
            switch (trimming)
            {
                case iGStringTrimming.None: format.Trimming = StringTrimming.None; break;
                case iGStringTrimming.Character: format.Trimming = StringTrimming.Character; break;
                case iGStringTrimming.Word: format.Trimming = StringTrimming.Word; break;
                case iGStringTrimming.EllipsisWord: format.Trimming = StringTrimming.EllipsisWord; break;
                case iGStringTrimming.EllipsisPath: format.Trimming = StringTrimming.EllipsisPath; break;
                default: format.Trimming = StringTrimming.EllipsisCharacter; break;
            }
            return format;
        }

        internal Rectangle GetCellBounds(int rowIndex, int colIndex)
        {
            int y = CellsTop - vScrollBar.Value;
            for (int i = 0; i < rowIndex; i++)
                if (rows[i].Visible) y += rows[i].Height;
            return new Rectangle(CellsLeft - hScrollBar.Value + cols[colIndex].X, y, cols[colIndex].Width, rows[rowIndex].Height);
        }

        /// <summary>Sets a cell's value by row index and column store index, which is the column index plus one.</summary>
        public void SetCellValueCore(int rowIndex, int colStoreIndex, object value)
        {
            rows[rowIndex].Cells[colStoreIndex - 1].Value = value;
        }

        /// <summary>Sets a cell's auxiliary value by row index and column store index, which is the column index plus one.</summary>
        public void SetCellAuxValueInternal(int rowIndex, int colStoreIndex, object value)
        {
            rows[rowIndex].Cells[colStoreIndex - 1].AuxValue = value;
        }

        /// <summary>Sets a cell's second auxiliary value by row index and column store index, which is the column index plus one.</summary>
        public void SetCellAuxValue2Internal(int rowIndex, int colStoreIndex, object value)
        {
            rows[rowIndex].Cells[colStoreIndex - 1].AuxValue2 = value;
        }
        #endregion

        #region Sorting
        /// <summary>Orders the rows of one level among themselves; each row keeps the rows below it
        /// with a higher level (its children) right after it, sorted the same way.</summary>
        static List<iGRow> SortSiblings(List<iGRow> block, Comparison<iGRow> comparison)
        {
            if (block.Count == 0) return block;
            int level = block[0].Level;
            List<List<iGRow>> subtrees = new List<List<iGRow>>();
            foreach (iGRow row in block)
            {
                if (row.Level <= level) subtrees.Add(new List<iGRow> { row });
                else subtrees[subtrees.Count - 1].Add(row);
            }
            subtrees.Sort(delegate (List<iGRow> a, List<iGRow> b) { return comparison(a[0], b[0]); });
            List<iGRow> result = new List<iGRow>();
            foreach (List<iGRow> subtree in subtrees)
            {
                result.Add(subtree[0]);
                result.AddRange(SortSiblings(subtree.GetRange(1, subtree.Count - 1), comparison));
            }
            return result;
        }

        /// <summary>Sorts the rows by the columns of the sort object; equal rows keep their order.</summary>
        public void Sort()
        {
            if (sortObject.Count == 0) return;
            if (BeforeContentsSorted != null) BeforeContentsSorted(this, EventArgs.Empty);
            List<iGRow> sorted = new List<iGRow>(rows.items);
            Dictionary<iGRow, int> oldIndex = new Dictionary<iGRow, int>();
            foreach (iGRow row in sorted)
                oldIndex[row] = row.Index;
            Comparison<iGRow> comparison = delegate (iGRow a, iGRow b)
            {
                foreach (iGSortItem item in sortObject)
                {
                    int result = CompareCells(a.Cells[item.ColIndex], b.Cells[item.ColIndex]);
                    if (result != 0) return item.SortOrder == iGSortOrder.Descending ? -result : result;
                }
                return oldIndex[a].CompareTo(oldIndex[b]);
            };
            if (SortByLevels)
                sorted = SortSiblings(sorted, comparison);
            else
                sorted.Sort(comparison);
            rows.items.Clear();
            rows.items.AddRange(sorted);
            rows.Reindex();
            if (AfterContentsSorted != null) AfterContentsSorted(this, EventArgs.Empty);
            Invalidate();
        }

        int CompareCells(iGCell a, iGCell b)
        {
            iGSortType sortType = a.Col.SortType;
            int result;
            if (sortType == iGSortType.ByText || sortType == iGSortType.Alphabetic)
                result = string.Compare(a.Text, b.Text, StringComparison.CurrentCulture);
            else if (sortType == iGSortType.ByAuxValue)
                result = CompareValues(a.AuxValue, b.AuxValue);
            else
                result = CompareValues(a.Value, b.Value);
            if (sortType == iGSortType.Custom && CustomSort != null)
            {
                iGCustomSortEventArgs e = new iGCustomSortEventArgs(a.ColIndex, a.RowIndex, b.RowIndex, a.Value, b.Value, result);
                CustomSort(this, e);
                result = e.Result;
            }
            return result;
        }

        /// <summary>Empty values first; numbers by value; values of one comparable type by that type; else as text.</summary>
        static int CompareValues(object a, object b)
        {
            bool aEmpty = a == null || a is DBNull;
            bool bEmpty = b == null || b is DBNull;
            if (aEmpty || bEmpty) return aEmpty == bEmpty ? 0 : aEmpty ? -1 : 1;
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        static bool IsNumber(object value)
        {
            return value is int || value is long || value is short || value is byte || value is double || value is float || value is decimal || value is uint || value is ulong;
        }

        /// <summary>A click on a sortable column's header sorts by it, ascending first, then reversed.</summary>
        void SortByHeaderClick(iGCol col)
        {
            if (col.SortType == iGSortType.None || !header.AllowPress) return;
            iGSortOrder order = sortObject.Count > 0 && sortObject[0].ColIndex == col.Index && sortObject[0].SortOrder == iGSortOrder.Ascending
                ? iGSortOrder.Descending : iGSortOrder.Ascending;
            sortObject.Clear();
            sortObject.Add(col.Index, order);
            Sort();
        }
        #endregion

        #region Painting
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            OnPaintBackground(e);
            Rectangle area = CellsArea;
            int x0 = area.X - hScrollBar.Value;
            if (header.Visible && header.Height > 0)
            {
                g.SetClip(new Rectangle(area.X, HeaderTop, area.Width, header.Height));
                int x = x0;
                for (int order = 0; order < cols.Count; order++)
                {
                    iGCol col = cols.FromOrder(order);
                    if (!col.Visible) continue;
                    DrawColHdrContents(g, 0, col.Index, x, HeaderTop, col.Width, header.Height, true, header.DrawSystem, x, col.Width, true, false);
                    x += col.Width;
                }
                g.ResetClip();
                if (rowHeader.Visible)
                    DrawRowHeaderColHdrContents(g, BorderWidthInPixels, HeaderTop, rowHeader.Width, header.Height, true, header.DrawSystem, BorderWidthInPixels, rowHeader.Width, false);
            }
            int y = area.Y - vScrollBar.Value;
            bool even = true;
            foreach (iGRow row in rows.items)
            {
                if (!row.Visible) continue;
                if (y + row.Height > area.Y && y < area.Bottom)
                {
                    if (rowHeader.Visible)
                    {
                        g.SetClip(new Rectangle(BorderWidthInPixels, area.Y, rowHeader.Width, area.Height));
                        DrawRowHdrContents(g, row.Index, BorderWidthInPixels, y, rowHeader.Width, row.Height, true, rowHeader.DrawSystem, false);
                    }
                    g.SetClip(area);
                    int x = x0;
                    for (int order = 0; order < cols.Count; order++)
                    {
                        iGCol col = cols.FromOrder(order);
                        if (!col.Visible) continue;
                        int width = col.Width - (GridLines.Vertical.Width);
                        int height = row.Height - (GridLines.Horizontal.Width);
                        DrawCellContents(g, row.Index, col.Index, x, y, width, height, true, x, width, height, even, !even, false, false, false, iGTreeBranchState.Undefined, false, true, false);
                        DrawGridLines(g, x, y, col.Width, row.Height);
                        x += col.Width;
                    }
                }
                y += row.Height;
                even = !even;
            }
            if (FocusRect && Focused && curCell != null && rows.Contains(curCell.Row) && cols.items.Contains(curCell.Col))
                System.Windows.Forms.ControlPaint.DrawFocusRectangle(g, curCell.Bounds);
            g.ResetClip();
            if (BorderWidthInPixels > 0)
                using (Pen pen = new Pen(BorderColor, borderWidth) { Alignment = System.Drawing.Drawing2D.PenAlignment.Inset })
                    g.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            base.OnPaint(e);
        }

        void DrawGridLines(Graphics g, int x, int y, int width, int height)
        {
            if (GridLines.Mode == iGGridLinesMode.None) return;
            if ((GridLines.Mode == iGGridLinesMode.Both || GridLines.Mode == iGGridLinesMode.Vertical) && GridLines.Vertical.Width > 0)
                using (Pen pen = new Pen(GridLines.Vertical.Color, GridLines.Vertical.Width) { DashStyle = GridLines.Vertical.DashStyle })
                    g.DrawLine(pen, x + width - 1, y, x + width - 1, y + height - 1);
            if ((GridLines.Mode == iGGridLinesMode.Both || GridLines.Mode == iGGridLinesMode.Horizontal) && GridLines.Horizontal.Width > 0)
                using (Pen pen = new Pen(GridLines.Horizontal.Color, GridLines.Horizontal.Width) { DashStyle = GridLines.Horizontal.DashStyle })
                    g.DrawLine(pen, x, y + height - 1, x + width - 1, y + height - 1);
        }

        /// <summary>
        /// Draws one cell, on screen or on paper: raises CellDynamicFormatting for its colors and font,
        /// fills its background, lets CustomDrawCellBackground and CustomDrawCellForeground draw where
        /// its style asks, and otherwise draws its image and its formatted text.
        /// </summary>
        public void DrawCellContents(Graphics g, int rowIndex, int colIndex, int x, int y, int width, int height, bool fillBackColor, int backgroundX, int backgroundWidth, int backgroundHeight, bool isEven, bool isOdd, bool drawComboButton, bool drawEllipsisButton, bool drawTreeButton, iGTreeBranchState treeBranchState, bool forceExpandGroups, bool flatCheckBox, bool isPrinting)
        {
            iGCell cell = cells[rowIndex, colIndex];
            Color backColor = GetEffectiveBackColor(cell);
            Color foreColor = GetEffectiveForeColor(cell);
            if (!isPrinting && HighlightSelCells && IsCellSelected(cell))
            {
                backColor = Focused ? SelCellsBackColor : SelCellsBackColorNoFocus;
                Color selectedFore = Focused ? SelCellsForeColor : SelCellsForeColorNoFocus;
                if (!selectedFore.IsEmpty) foreColor = selectedFore;
            }
            iGCellDynamicFormattingEventArgs formatting = new iGCellDynamicFormattingEventArgs(rowIndex, colIndex, backColor, foreColor, GetEffectiveFont(cell));
            if (CellDynamicFormatting != null) CellDynamicFormatting(this, formatting);
            // An empty colour set by a handler is an unset one: the cell keeps its own.
            if (formatting.ForeColor.IsEmpty) formatting.ForeColor = foreColor;
            Rectangle background = new Rectangle(backgroundX, y, backgroundWidth, backgroundHeight);
            Rectangle bounds = new Rectangle(x, y, width, height);
            if (fillBackColor && !formatting.BackColor.IsEmpty)
                using (Brush brush = new SolidBrush(formatting.BackColor))
                    g.FillRectangle(brush, background);
            iGCustomDrawFlags flags = FirstSet(cell, style => style.CustomDrawFlags, iGCustomDrawFlags.None);
            if ((flags & iGCustomDrawFlags.Background) != 0 && CustomDrawCellBackground != null)
                CustomDrawCellBackground(this, new iGCustomDrawCellEventArgs(g, background, rowIndex, colIndex, formatting.BackColor, formatting.ForeColor, formatting.Font));
            if ((flags & (iGCustomDrawFlags.Foreground | iGCustomDrawFlags.DrawValue)) != 0 && CustomDrawCellForeground != null)
            {
                // The handler draws the cell's value itself, within the cell.
                Region clip = g.Clip;
                g.SetClip(bounds, System.Drawing.Drawing2D.CombineMode.Intersect);
                CustomDrawCellForeground(this, new iGCustomDrawCellEventArgs(g, bounds, rowIndex, colIndex, formatting.BackColor, formatting.ForeColor, formatting.Font));
                g.Clip = clip;
                return;
            }
            if (!isPrinting && UseGridCustomSelectionSettings && !SelCellsBorderColor.IsEmpty && IsCellSelected(cell))
                using (Pen pen = new Pen(SelCellsBorderColor))
                    g.DrawRectangle(pen, background.X, background.Y, background.Width - 1, background.Height - 1);
            Rectangle textBounds = Rectangle.Inflate(bounds, -2, 0);
            iGCellDynamicContentsEventArgs contents = new iGCellDynamicContentsEventArgs(rowIndex, colIndex, cell.Text, cell.ImageIndex);
            if (CellDynamicContents != null) CellDynamicContents(this, contents);
            iGCellFlags parts = FirstSet(cell, style => style.Flags, iGCellFlags.None);
            if (parts == iGCellFlags.None) parts = iGCellFlags.DisplayText | iGCellFlags.DisplayImage;
            if (contents.ImageIndex >= 0 && (parts & iGCellFlags.DisplayImage) != 0)
            {
                iGCellDrawnImageEventArgs drawnImage = new iGCellDrawnImageEventArgs(rowIndex, colIndex, contents.ImageIndex);
                if (CellDrawnImage != null) CellDrawnImage(this, drawnImage);
                ImageList images = FirstSet(cell, style => style.ImageList, null) ?? ImageList;
                Image image = drawnImage.DrawnImage ?? (images != null && contents.ImageIndex < images.Images.Count ? images.Images[contents.ImageIndex] : null);
                if (image != null)
                {
                    Size size = images != null ? images.ImageSize : image.Size;
                    g.DrawImage(image, textBounds.X, y + (height - size.Height) / 2, size.Width, size.Height);
                    textBounds = Rectangle.FromLTRB(textBounds.X + size.Width + 2, textBounds.Y, textBounds.Right, textBounds.Bottom);
                }
            }
            if (FirstSet(cell, style => style.Type, iGCellType.NotSet) == iGCellType.Check)
            {
                Rectangle box = new Rectangle(textBounds.X, y + (height - 13) / 2, 13, 13);
                System.Windows.Forms.ControlPaint.DrawCheckBox(g, box, (cell.Value is bool && (bool)cell.Value ? ButtonState.Checked : ButtonState.Normal) | (flatCheckBox ? ButtonState.Flat : ButtonState.Normal));
                return;
            }
            string text = contents.Text;
            if (string.IsNullOrEmpty(text) || textBounds.Width <= 0 || (parts & iGCellFlags.DisplayText) == 0) return;
            iGBool enabled = cell.Enabled != iGBool.NotSet ? cell.Enabled : FirstSet(cell, style => style.Enabled, iGBool.NotSet);
            Color textColor = enabled == iGBool.False ? SystemColors.GrayText : formatting.ForeColor;
            using (StringFormat format = CreateStringFormat(GetEffectiveTextAlign(cell), FirstSet(cell, style => style.TextTrimming, iGStringTrimming.NotSet)))
            using (Brush brush = new SolidBrush(textColor))
                g.DrawString(text, formatting.Font ?? Font, brush, textBounds, format);
        }

        /// <summary>Draws one column header cell: its background, text and sort arrow.</summary>
        public void DrawColHdrContents(Graphics g, int rowIndex, int colIndex, int x, int y, int width, int height, bool fillBackground, bool drawSystem, int systemBackgroundX, int systemBackgroundWidth, bool drawSortInfo, bool isPrinting)
        {
            iGCol col = cols[colIndex];
            iGColHdr hdr = header.Cells[rowIndex, colIndex];
            Rectangle bounds = new Rectangle(x, y, width, height);
            if (fillBackground)
            {
                Color back = !header.BackColor.IsEmpty ? header.BackColor : SystemColors.Control;
                using (Brush brush = new SolidBrush(back))
                    g.FillRectangle(brush, new Rectangle(systemBackgroundX, y, systemBackgroundWidth, height));
                if (!isPrinting)
                    OnCustomDrawColHdrBackground(new iGCustomDrawColHdrEventArgs(g, bounds, rowIndex, colIndex));
            }
            if (drawSystem && !isPrinting)
                System.Windows.Forms.ControlPaint.DrawBorder3D(g, bounds, Border3DStyle.Etched, Border3DSide.Right | Border3DSide.Bottom);
            else
                using (Pen pen = new Pen(SystemColors.ControlDark))
                {
                    g.DrawLine(pen, x + width - 1, y, x + width - 1, y + height - 1);
                    g.DrawLine(pen, x, y + height - 1, x + width - 1, y + height - 1);
                }
            Rectangle textBounds = Rectangle.Inflate(bounds, -3, 0);
            int position = sortObject.IndexOf(colIndex);
            if (drawSortInfo && hdr.SortInfoVisible != iGBool.False && position >= 0 && textBounds.Width > 12)
            {
                iGSortOrder order = sortObject[position].SortOrder;
                int cx = textBounds.Right - 5, cy = y + height / 2;
                Point[] arrow = order == iGSortOrder.Ascending
                    ? new[] { new Point(cx - 4, cy + 2), new Point(cx + 4, cy + 2), new Point(cx, cy - 3) }
                    : new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) };
                using (Brush brush = new SolidBrush(header.SolidSortIconColor.IsEmpty ? SystemColors.ControlDarkDark : header.SolidSortIconColor))
                    g.FillPolygon(brush, arrow);
                textBounds.Width -= 12;
            }
            iGColHdrStyle style = hdr.Style ?? col.ColHdrStyle;
            Color fore = !hdr.ForeColor.IsEmpty ? hdr.ForeColor : !style.ForeColor.IsEmpty ? style.ForeColor : !header.ForeColor.IsEmpty ? header.ForeColor : SystemColors.ControlText;
            Font font = style.Font ?? header.Font ?? GetCellFontFromStyles(-1, colIndex, null, null, style, true);
            iGContentAlignment align = hdr.TextAlign != iGContentAlignment.NotSet ? hdr.TextAlign : style.TextAlign == iGContentAlignment.NotSet ? iGContentAlignment.MiddleLeft : style.TextAlign;
            string text = Convert.ToString(hdr.Value);
            if (!string.IsNullOrEmpty(text) && textBounds.Width > 0)
                using (StringFormat format = CreateStringFormat(align, style.TextTrimming))
                using (Brush brush = new SolidBrush(fore))
                    g.DrawString(text, font, brush, textBounds, format);
            iGCustomDrawColHdrEventHandler foreground = CustomDrawColHdrForeground;
            if (foreground != null && !isPrinting)
                foreground(this, new iGCustomDrawColHdrEventArgs(g, bounds, rowIndex, colIndex));
        }

        /// <summary>Draws the row header cell of a row.</summary>
        public void DrawRowHdrContents(Graphics g, int rowIndex, int x, int y, int width, int height, bool fillBackground, bool drawSystem, bool isPrinting)
        {
            Rectangle bounds = new Rectangle(x, y, width, height);
            iGCustomDrawRowHdrBackgroundEventArgs args = new iGCustomDrawRowHdrBackgroundEventArgs(g, bounds, rowIndex);
            if (fillBackground && !isPrinting)
                OnCustomDrawRowHdrBackground(args);
            if (fillBackground && args.DoDefault)
                using (Brush brush = new SolidBrush(rowHeader.BackColor.IsEmpty ? SystemColors.Control : rowHeader.BackColor))
                    g.FillRectangle(brush, bounds);
            if (drawSystem && args.DoDefault)
                System.Windows.Forms.ControlPaint.DrawBorder3D(g, bounds, Border3DStyle.Etched, Border3DSide.Right | Border3DSide.Bottom);
            iGCustomDrawRowHdrForegroundEventArgs foreground = new iGCustomDrawRowHdrForegroundEventArgs(g, bounds, rowIndex);
            if (!isPrinting && CustomDrawRowHdrForeground != null) CustomDrawRowHdrForeground(this, foreground);
            if (foreground.DoDefault && !isPrinting && curCell != null && curCell.RowIndex == rowIndex)
                using (Brush brush = new SolidBrush(SystemColors.ControlText))
                    g.FillPolygon(brush, new[] { new Point(x + width / 2 - 2, y + height / 2 - 4), new Point(x + width / 2 + 2, y + height / 2), new Point(x + width / 2 - 2, y + height / 2 + 4) });
        }

        /// <summary>Draws the corner where the row header meets the column header.</summary>
        public void DrawRowHeaderColHdrContents(Graphics g, int x, int y, int width, int height, bool fillBackground, bool drawSystem, int systemBackgroundX, int systemBackgroundWidth, bool isPrinting)
        {
            if (fillBackground)
                using (Brush brush = new SolidBrush(header.BackColor.IsEmpty ? SystemColors.Control : header.BackColor))
                    g.FillRectangle(brush, new Rectangle(systemBackgroundX, y, systemBackgroundWidth, height));
            if (drawSystem)
                System.Windows.Forms.ControlPaint.DrawBorder3D(g, new Rectangle(x, y, width, height), Border3DStyle.Etched, Border3DSide.Right | Border3DSide.Bottom);
        }

        /// <summary>Draws the group box above the header: the captions of the columns the rows are grouped by.</summary>
        public void DrawGroupBox(Graphics g, int x, int y, int width, int height, Color lineColor, bool isRightToLeft, bool fillBackground, bool drawSystem, bool drawSortInfo, bool isPrinting)
        {
            Rectangle bounds = new Rectangle(x, y, width, height);
            if (fillBackground)
                g.FillRectangle(SystemBrushes.ControlDark, bounds);
            int left = x + 4;
            foreach (iGSortItem item in groupObject)
            {
                string text = cols[item.ColIndex].Text ?? "";
                int textWidth = (int)g.MeasureString(text, Font).Width + 8;
                Rectangle box = new Rectangle(left, y + 4, textWidth, height - 8);
                g.FillRectangle(SystemBrushes.Control, box);
                g.DrawRectangle(lineColor.IsEmpty ? SystemPens.ControlDarkDark : new Pen(lineColor), box);
                g.DrawString(text, Font, SystemBrushes.ControlText, box.X + 4, box.Y + 2);
                left += textWidth + 4;
            }
        }

        /// <summary>Fills the tree branch state of each level of the given row; this grid shows no tree levels.</summary>
        public void FillTreeBranchData(List<iGTreeBranchState> states, int rowIndex, bool reset, Func<iGRow, bool> isRowVisible)
        {
            if (reset) states.Clear();
            int level = rows[rowIndex].Level;
            while (states.Count <= level)
                states.Add(iGTreeBranchState.None);
        }

        public Size GetTreeButtonFullSize()
        {
            return TreeButtonSize;
        }

        public static int GetTreeButtonIndent()
        {
            return TreeButtonIndent;
        }

        protected virtual void OnCustomDrawColHdrBackground(iGCustomDrawColHdrEventArgs e)
        {
            iGCustomDrawColHdrEventHandler handler = CustomDrawColHdrBackground;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnCustomDrawRowHdrBackground(iGCustomDrawRowHdrBackgroundEventArgs e)
        {
        }
        #endregion

        #region Mouse and keyboard
        iGCol HeaderDividerAt(Point point)
        {
            if (!header.Visible || point.Y < HeaderTop || point.Y >= CellsTop) return null;
            int right = CellsLeft - hScrollBar.Value;
            for (int order = 0; order < cols.Count; order++)
            {
                iGCol col = cols.FromOrder(order);
                if (!col.Visible) continue;
                right += col.Width;
                if (Math.Abs(point.X - right) <= DividerHitWidth) return col.AllowSizing ? col : null;
            }
            return null;
        }

        /// <summary>The row whose bottom edge is at the point in the row header, if rows may be resized there.</summary>
        iGRow RowDividerAt(Point point)
        {
            if (!rowHeader.Visible || point.X >= CellsLeft || point.Y < CellsTop) return null;
            int bottom = CellsTop - vScrollBar.Value;
            foreach (iGRow row in rows.items)
            {
                if (!row.Visible) continue;
                bottom += row.Height;
                if (Math.Abs(point.Y - bottom) <= DividerHitWidth) return row;
            }
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The grid takes the click (current cell, selection) before its MouseDown handlers see it.
            PressAt(e);
            base.OnMouseDown(e);
        }

        void PressAt(MouseEventArgs e)
        {
            Focus();
            resizingCol = e.Button == MouseButtons.Left ? HeaderDividerAt(e.Location) : null;
            resizingRow = e.Button == MouseButtons.Left && resizingCol == null ? RowDividerAt(e.Location) : null;
            if (resizingRow != null)
            {
                iGRequestRowResizeEventArgs request = new iGRequestRowResizeEventArgs(resizingRow.Index);
                if (RequestRowResize != null) RequestRowResize(this, request);
                if (!request.AllowResizing) resizingRow = null;
            }
            if (resizingCol != null || resizingRow != null)
            {
                resizingStartX = resizingCol != null ? e.X : e.Y;
                resizingStartWidth = resizingCol != null ? resizingCol.Width : resizingRow.Height;
                return;
            }
            if (rowHeader.Visible && e.X < CellsLeft && e.Y >= CellsTop)
            {
                iGRow headerRow = rows.FromY(e.Y);
                if (headerRow == null) return;
                iGRowHdrMouseDownEventArgs rowArgs = new iGRowHdrMouseDownEventArgs(headerRow.Index, e.Button);
                if (RowHdrMouseDown != null) RowHdrMouseDown(this, rowArgs);
                if (rowArgs.DoDefault && cols.Count > 0) SelectOnClick(headerRow.Cells[0], true);
                return;
            }
            iGCell cell = cells.FromPoint(e.X, e.Y);
            if (cell == null) return;
            if (CellBeforeMouseDown != null) CellBeforeMouseDown(this, e.Button);
            iGCellMouseDownEventArgs args = new iGCellMouseDownEventArgs(cell.RowIndex, cell.ColIndex, cell.Bounds, e.Location, e.Button);
            if (CellMouseDown != null) CellMouseDown(this, args);
            if (!args.DoDefault || !cell.Row.Selectable || (!RowMode && FirstSet(cell, style => style.Selectable, iGBool.NotSet) == iGBool.False)) return;
            iGSelectionStartEndChangeEventArgs start = new iGSelectionStartEndChangeEventArgs(cell.RowIndex, cell.ColIndex);
            if (SelectionStartChange != null) SelectionStartChange(this, start);
            if (!start.DoDefault) return;
            SelectOnClick(cell, RowMode);
            selectingCell = cell;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (resizingCol != null)
            {
                iGColWidthEventArgs args = new iGColWidthEventArgs(resizingCol.Index, Math.Max(resizingCol.MinWidth, resizingStartWidth + e.X - resizingStartX));
                if (ColWidthChanging != null) ColWidthChanging(this, args);
                resizingCol.Width = args.Width;
                UpdateScrollBars();
                return;
            }
            if (resizingRow != null)
            {
                iGRowHeightEventArgs args = new iGRowHeightEventArgs(resizingRow.Index, Math.Max(1, resizingStartWidth + e.Y - resizingStartX));
                if (RowHeightChanging != null) RowHeightChanging(this, args);
                resizingRow.Height = args.Height;
                return;
            }
            Cursor = HeaderDividerAt(e.Location) != null ? Cursors.VSplit : RowDividerAt(e.Location) != null ? Cursors.HSplit : Cursors.Default;
            iGCell cell = cells.FromPoint(e.X, e.Y);
            if (cell != hotCell)
            {
                LeaveHotCell();
                hotCell = cell;
                if (cell != null)
                {
                    if (CellMouseEnter != null)
                        CellMouseEnter(this, new iGCellMouseEnterLeaveEventArgs(cell.RowIndex, cell.ColIndex, cell.Bounds));
                    iGRequestCellToolTipTextEventArgs tip = new iGRequestCellToolTipTextEventArgs(cell.RowIndex, cell.ColIndex);
                    if (RequestCellToolTipText != null) RequestCellToolTipText(this, tip);
                    if (!string.IsNullOrEmpty(tip.Text) && ShowToolTip != null)
                    {
                        toolTipShown = true;
                        ShowToolTip(this, new iGToolTip(tip.Text, e.X, e.Y + 16));
                    }
                }
            }
            if (cell == null) return;
            if (CellBeforeMouseMove != null) CellBeforeMouseMove(this, e.Button);
            if (CellMouseMove != null)
                CellMouseMove(this, new iGCellMouseMoveEventArgs(cell.RowIndex, cell.ColIndex, cell.Bounds, e.Location, e.Button));
        }

        /// <summary>Raises CellMouseLeave for the cell the mouse was over and hides its tooltip.</summary>
        void LeaveHotCell()
        {
            if (hotCell != null && CellMouseLeave != null && rows.Contains(hotCell.Row) && cols.items.Contains(hotCell.Col))
                CellMouseLeave(this, new iGCellMouseEnterLeaveEventArgs(hotCell.RowIndex, hotCell.ColIndex, hotCell.Bounds));
            if (toolTipShown && HideToolTip != null)
                HideToolTip(this, new iGToolTip(null, 0, 0));
            toolTipShown = false;
            hotCell = null;
        }

        /// <summary>Forgets the cell under the mouse and any column resize in progress.</summary>
        public void EmptyMouse()
        {
            hotCell = null;
            resizingCol = null;
            resizingRow = null;
            selectingCell = null;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            LeaveHotCell();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (resizingCol != null || resizingRow != null)
            {
                resizingCol = null;
                resizingRow = null;
                return;
            }
            if (selectingCell != null)
            {
                iGCell started = selectingCell;
                selectingCell = null;
                if (SelectionEndChange != null && rows.Contains(started.Row))
                    SelectionEndChange(this, new iGSelectionStartEndChangeEventArgs(started.RowIndex, started.ColIndex));
            }
            iGColHdr hdr = header.Cells.FromPoint(e.X, e.Y);
            if (hdr != null)
            {
                if (ColHdrMouseUp != null) ColHdrMouseUp(this, new iGColHdrMouseUpEventArgs(hdr.RowIndex, hdr.ColIndex, e.Location, e.Button));
                iGColHdrClickEventArgs args = new iGColHdrClickEventArgs(hdr.RowIndex, hdr.ColIndex, e.Location, e.Button);
                if (ColHdrClick != null) ColHdrClick(this, args);
                if (args.DoDefault && e.Button == MouseButtons.Left) SortByHeaderClick(cols[hdr.ColIndex]);
                return;
            }
            iGCell cell = cells.FromPoint(e.X, e.Y);
            if (cell != null && CellBeforeMouseUp != null) CellBeforeMouseUp(this, e.Button);
            if (cell != null && CellMouseUp != null)
                CellMouseUp(this, new iGCellMouseUpEventArgs(cell.RowIndex, cell.ColIndex, cell.Bounds, e.Location, e.Button));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            iGRow rowDivider = RowDividerAt(e.Location);
            if (rowDivider != null)
            {
                if (RowDividerDoubleClick != null) RowDividerDoubleClick(this, new iGRowDividerDoubleClickEventArgs(rowDivider.Index));
                return;
            }
            iGCol divider = HeaderDividerAt(e.Location);
            if (divider != null)
            {
                iGColDividerDoubleClickEventArgs args = new iGColDividerDoubleClickEventArgs(divider.Index);
                if (ColDividerDoubleClick != null) ColDividerDoubleClick(this, args);
                if (args.DoDefault) divider.AutoWidth();
                return;
            }
            iGCell cell = cells.FromPoint(e.X, e.Y);
            if (cell != null && CellDoubleClick != null)
                CellDoubleClick(this, new iGCellDoubleClickEventArgs(cell.RowIndex, cell.ColIndex, cell.Bounds, e.Location, e.Button));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            vScrollBar.Value -= e.Delta / 120 * DefaultRow.Height * SystemInformation.MouseWheelScrollLines;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Home:
                case Keys.End:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>The text box that edits the current cell; it is created on the first edit.</summary>
        public iGTextBox TextBox
        {
            get
            {
                if (textBox == null)
                {
                    textBox = new iGTextBox { Visible = false, BorderStyle = System.Windows.Forms.BorderStyle.None };
                    textBox.KeyDown += TextBoxOnKeyDown;
                    textBox.KeyPress += TextBoxOnKeyPress;
                    textBox.Leave += delegate (object sender, EventArgs e) { CommitEditCurCell(); };
                    Controls.Add(textBox);
                }
                return textBox;
            }
        }

        /// <summary>Opens the text box over the current cell with its text, unless the cell is read-only.</summary>
        public bool RequestEditCurCell()
        {
            if (curCell == null || (curCell.ReadOnly != iGBool.NotSet ? curCell.ReadOnly : FirstSet(curCell, style => style.ReadOnly, iGBool.NotSet)) == iGBool.True) return false;
            editingCell = curCell;
            curCell.EnsureVisible();
            TextBox.Bounds = curCell.Bounds;
            TextBox.Text = curCell.Text ?? "";
            TextBox.Visible = true;
            TextBox.Focus();
            return true;
        }

        /// <summary>Stores the edited text as the cell's value, unless a BeforeCommitEdit handler cancels it.</summary>
        public void CommitEditCurCell()
        {
            iGCell cell = editingCell;
            if (cell == null) return;
            editingCell = null;
            textBox.Visible = false;
            iGBeforeCommitEditEventArgs before = new iGBeforeCommitEditEventArgs(cell.RowIndex, cell.ColIndex, textBox.Text);
            if (BeforeCommitEdit != null) BeforeCommitEdit(this, before);
            if (before.Result == iGEditResult.Commit)
            {
                cell.Value = before.NewValue;
                if (AfterCommitEdit != null) AfterCommitEdit(this, new iGAfterCommitEditEventArgs(cell.RowIndex, cell.ColIndex));
            }
            Focus();
        }

        /// <summary>Closes the text box and keeps the cell's value.</summary>
        public void CancelEdit()
        {
            if (editingCell == null) return;
            editingCell = null;
            textBox.Visible = false;
            Focus();
        }

        void TextBoxOnKeyDown(object sender, KeyEventArgs e)
        {
            iGTextBoxKeyDownEventArgs args = new iGTextBoxKeyDownEventArgs(editingCell.RowIndex, editingCell.ColIndex, e.KeyData);
            if (TextBoxKeyDown != null) TextBoxKeyDown(this, args);
            if (!args.DoDefault) { e.Handled = true; return; }
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Tab) { e.SuppressKeyPress = true; CommitEditCurCell(); }
            else if (e.KeyCode == Keys.Escape) { e.SuppressKeyPress = true; CancelEdit(); }
        }

        void TextBoxOnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (editingCell == null) return;
            iGTextBoxKeyPressEventArgs args = new iGTextBoxKeyPressEventArgs(editingCell.RowIndex, editingCell.ColIndex, e.KeyChar);
            if (TextBoxKeyPress != null) TextBoxKeyPress(this, args);
            if (!args.DoDefault) e.Handled = true;
        }

        /// <summary>The arrow, page and home/end keys move the current cell and select it.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || rows.Count == 0 || cols.Count == 0) return;
            int row = curCell == null ? -1 : curCell.RowIndex;
            int col = curCell == null ? 0 : curCell.ColIndex;
            int page = Math.Max(1, CellsArea.Height / Math.Max(1, DefaultRow.Height));
            switch (e.KeyCode)
            {
                case Keys.Up: row--; break;
                case Keys.Down: row++; break;
                case Keys.PageUp: row -= page; break;
                case Keys.PageDown: row += page; break;
                case Keys.Home: row = 0; break;
                case Keys.End: row = rows.Count - 1; break;
                case Keys.Left: col--; break;
                case Keys.Right: col++; break;
                default: return;
            }
            row = Math.Max(0, Math.Min(rows.Count - 1, row));
            col = Math.Max(0, Math.Min(cols.Count - 1, col));
            iGCell cell = rows[row].Cells[col];
            if (SelectionMode != iGSelectionMode.None) SelectOnClick(cell, RowMode);
            else CurCell = cell;
            rows[row].EnsureVisible();
            e.Handled = true;
        }
        #endregion
    }

    /// <summary>The text box the grid edits a cell in.</summary>
    public class iGTextBox : TextBox
    {
    }
}

namespace EvteRio.Windows.iGridLib.ScrollBar
{
    /// <summary>One of the grid's scroll bars: a real scroll bar that the grid places, whose value is the scroll offset in pixels.</summary>
    public class iGScrollBar
    {
        readonly iGrid grid;
        internal readonly System.Windows.Forms.ScrollBar Inner;
        iGScrollBarVisibility visibility = iGScrollBarVisibility.OnDemand;
        int range;

        public event EventHandler ValueChanged;

        internal iGScrollBar(iGrid grid, System.Windows.Forms.ScrollBar inner)
        {
            this.grid = grid;
            Inner = inner;
            Inner.Visible = false;
            Inner.ValueChanged += delegate (object sender, EventArgs e)
            {
                grid.Invalidate();
                if (ValueChanged != null) ValueChanged(this, e);
            };
            grid.Controls.Add(Inner);
        }

        public iGScrollBarVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                grid.UpdateScrollBars();
            }
        }

        internal bool ShouldShow(bool needed)
        {
            return visibility == iGScrollBarVisibility.Always || (needed && (visibility == iGScrollBarVisibility.OnDemand || visibility == iGScrollBarVisibility.Auto));
        }

        /// <summary>Lets the value run from 0 to the part of the content that does not fit the view.</summary>
        internal void SetRange(int content, int view)
        {
            range = Math.Max(0, content - view);
            Inner.Minimum = 0;
            Inner.LargeChange = view;
            Inner.SmallChange = Math.Max(1, grid.DefaultRow.Height);
            Inner.Maximum = range + view - 1;
            if (Inner.Value > range) Inner.Value = range;
        }

        public int Value
        {
            get { return Inner.Value; }
            set { Inner.Value = Math.Max(0, Math.Min(range, value)); }
        }

        public int Minimum { get { return Inner.Minimum; } }

        public int Maximum { get { return range; } }

        public int LargeChange { get { return Inner.LargeChange; } }

        public bool Visible
        {
            get { return Inner.Visible; }
            internal set { Inner.Visible = value; }
        }

        public bool Enabled
        {
            get { return Inner.Enabled; }
            set { Inner.Enabled = value; }
        }

        public int Width { get { return Inner is System.Windows.Forms.VScrollBar ? SystemInformation.VerticalScrollBarWidth : Inner.Width; } }

        public int Height { get { return Inner is System.Windows.Forms.HScrollBar ? SystemInformation.HorizontalScrollBarHeight : Inner.Height; } }
    }
}
