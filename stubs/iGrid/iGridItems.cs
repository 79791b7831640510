// A small working replacement for the outside grid control EvteRio.Windows.iGridLib, which no
// package registry serves: columns, rows, cells, the column header and their collections
// (written from the callers and from the printing part in 011_EvteRio).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using EvteRio.Windows.iGridLib.Collections;

namespace EvteRio.Windows.iGridLib.Collections
{
    /// <summary>A column: its key, header text, width, display order, styles and sorting.</summary>
    public class iGCol
    {
        internal iGrid Grid;
        internal int index;
        internal int order;
        int width = 80;
        bool visible = true;

        public string Key;
        public object Tag;
        public int MinWidth;
        public bool AllowSizing = true;
        public bool AllowMoving = true;
        public bool AllowGrouping = true;
        public int GroupIndex = -1;
        public bool ShowWhenGrouped;
        public iGSortType SortType = iGSortType.Auto;
        public iGCellStyle CellStyle = new iGCellStyle();
        public iGColHdrStyle ColHdrStyle = new iGColHdrStyle();

        public int Index { get { return index; } }

        /// <summary>The display position; setting it moves the column there and shifts the ones between.</summary>
        public int Order
        {
            get { return order; }
            set
            {
                int target = Math.Max(0, Math.Min(Grid.Cols.Count - 1, value));
                if (target == order) return;
                foreach (iGCol other in Grid.Cols.items)
                {
                    if (order < target && other.order > order && other.order <= target) other.order--;
                    else if (order > target && other.order >= target && other.order < order) other.order++;
                }
                order = target;
                Grid.OnColOrderChanged(this);
            }
        }

        public string Text
        {
            get { return Convert.ToString(Grid.Header.Cells[0, index].Value); }
            set { Grid.Header.Cells[0, index].Value = value; }
        }

        public int Width
        {
            get { return width; }
            set
            {
                width = Math.Max(value, MinWidth);
                if (Grid != null) Grid.UpdateScrollBars();
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (Grid != null) Grid.OnColVisibleChanged(this);
            }
        }

        /// <summary>
        /// The current sort direction of the column in the grid's sort object; setting it puts the
        /// column in the sort object with that direction.
        /// </summary>
        public iGSortOrder SortOrder
        {
            get
            {
                int position = Grid.SortObject.IndexOf(index);
                return position < 0 ? iGSortOrder.None : Grid.SortObject[position].SortOrder;
            }
            set
            {
                int position = Grid.SortObject.IndexOf(index);
                if (position < 0)
                    Grid.SortObject.Add(index, value);
                else
                    Grid.SortObject[position].SortOrder = value;
            }
        }

        /// <summary>The column's position in the grid's sort object, or -1 when it is not sorted.</summary>
        public int SortIndex
        {
            get { return Grid.SortObject.IndexOf(index); }
        }

        /// <summary>Moves the column to the given display position.</summary>
        public void Move(int order)
        {
            Order = order;
        }

        /// <summary>The cells of the column, by row index or key.</summary>
        public iGColCellCollection Cells { get { return new iGColCellCollection(this); } }

        /// <summary>Left edge of the column in the grid's cell area, before scrolling.</summary>
        public int X
        {
            get
            {
                int x = 0;
                for (int i = 0; i < order; i++)
                {
                    iGCol col = Grid.Cols.FromOrder(i);
                    if (col.Visible) x += col.Width;
                }
                return x;
            }
        }

        /// <summary>Sets the width to fit the widest header or cell text.</summary>
        public void AutoWidth()
        {
            using (Graphics g = Grid.CreateGraphics())
            {
                float widest = g.MeasureString(Text ?? "", Grid.Header.Font ?? Grid.Font).Width;
                foreach (iGRow row in Grid.Rows)
                {
                    iGCell cell = row.Cells[index];
                    widest = Math.Max(widest, g.MeasureString(cell.Text ?? "", Grid.GetEffectiveFont(cell)).Width);
                }
                Width = (int)Math.Ceiling(widest) + 8;
            }
        }
    }

    public class iGColCollection : IEnumerable<iGCol>
    {
        readonly iGrid grid;
        internal readonly List<iGCol> items = new List<iGCol>();

        internal iGColCollection(iGrid grid)
        {
            this.grid = grid;
        }

        public int Count
        {
            get { return items.Count; }
            set
            {
                while (items.Count < value)
                    Add();
                while (items.Count > value)
                    RemoveAt(items.Count - 1);
            }
        }

        public iGCol this[int index] { get { return items[index]; } }

        public iGCol this[string key] { get { return items[IndexOfKey(key)]; } }

        public iGCol Add()
        {
            return Insert(items.Count, null, null, 80);
        }

        public iGCol Add(string key)
        {
            return Insert(items.Count, key, key, 80);
        }

        public iGCol Add(string key, string text)
        {
            return Insert(items.Count, key, text, 80);
        }

        public iGCol Add(string key, string text, int width)
        {
            return Insert(items.Count, key, text, width);
        }

        public iGCol Insert(int index, string key, string text, int width)
        {
            iGCol col = new iGCol { Grid = grid, Key = key };
            if (grid.DefaultCol.CellStyle != null)
                col.CellStyle = grid.DefaultCol.CellStyle;
            if (grid.DefaultCol.ColHdrStyle != null)
                col.ColHdrStyle = grid.DefaultCol.ColHdrStyle;
            col.Width = width;
            foreach (iGCol other in items)
                if (other.order >= index) other.order++;
            col.order = index;
            items.Insert(index, col);
            Reindex();
            grid.Header.Cells[0, index].Value = text;
            grid.OnColsAdded(index, 1);
            grid.UpdateScrollBars();
            return col;
        }

        public void RemoveAt(int index)
        {
            iGCol col = items[index];
            items.RemoveAt(index);
            foreach (iGCol other in items)
                if (other.order > col.order) other.order--;
            foreach (iGRow row in grid.Rows)
                row.cells.Remove(col);
            grid.Header.RemoveCol(col);
            grid.SortObject.RemoveCol(index);
            Reindex();
            grid.OnColRemoved(index, col.Key);
        }

        public void RemoveAt(string key)
        {
            RemoveAt(IndexOfKey(key));
        }

        public void Clear()
        {
            while (items.Count > 0)
                RemoveAt(items.Count - 1);
        }

        /// <summary>Removes count columns from index on.</summary>
        public void RemoveRange(int index, int count)
        {
            for (int i = 0; i < count; i++)
                RemoveAt(index);
        }

        public bool KeyExists(string key)
        {
            return IndexOfKey(key) >= 0;
        }

        int IndexOfKey(string key)
        {
            return items.FindIndex(col => col.Key == key);
        }

        /// <summary>The column shown at the given display position.</summary>
        public iGCol FromOrder(int order)
        {
            return items.Find(col => col.order == order);
        }

        /// <summary>The column under the given x in client coordinates, or null.</summary>
        public iGCol FromX(int x)
        {
            int left = grid.CellsLeft - grid.HScrollBar.Value;
            for (int i = 0; i < items.Count; i++)
            {
                iGCol col = FromOrder(i);
                if (!col.Visible) continue;
                if (x >= left && x < left + col.Width) return col;
                left += col.Width;
            }
            return null;
        }

        public void AutoWidth()
        {
            foreach (iGCol col in items)
                col.AutoWidth();
        }

        void Reindex()
        {
            for (int i = 0; i < items.Count; i++)
                items[i].index = i;
        }

        public IEnumerator<iGCol> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>A cell of a row and a column: its value, formatted text and own style.</summary>
    public class iGCell
    {
        internal readonly iGRow row;
        internal readonly iGCol col;
        object value;

        public object AuxValue;
        public object AuxValue2;
        public iGBool Enabled = iGBool.NotSet;
        public iGBool ReadOnly = iGBool.NotSet;
        public int ImageIndex = -1;
        public iGCellStyle Style;
        public string FormatString;
        public Color BackColor = Color.Empty;
        public Color ForeColor = Color.Empty;
        public Font Font;
        public iGContentAlignment TextAlign = iGContentAlignment.NotSet;
        public iGContentAlignment ImageAlign = iGContentAlignment.NotSet;
        public int SpanRows = 1;
        public int SpanCols = 1;

        internal iGCell(iGRow row, iGCol col)
        {
            this.row = row;
            this.col = col;
        }

        public iGrid Grid { get { return row.Grid; } }

        public iGRow Row { get { return row; } }

        public iGCol Col { get { return col; } }

        public int RowIndex { get { return row.Index; } }

        public int ColIndex { get { return col.Index; } }

        public string RowKey { get { return row.Key; } }

        public string ColKey { get { return col.Key; } }

        public object Value
        {
            get { return value; }
            set
            {
                object oldValue = this.value;
                this.value = value;
                if (row.Grid != null) row.Grid.OnCellDataUpdated(this, oldValue);
            }
        }

        /// <summary>The value as shown: formatted with the effective format string.</summary>
        public string Text
        {
            get { return row.Grid == null ? Convert.ToString(value) : row.Grid.FormatCellValue(this); }
        }

        public bool Selected
        {
            get { return row.Grid != null && row.Grid.IsCellSelected(this); }
            set { row.Grid.SelectCell(this, value); }
        }

        public Color EffectiveBackColor
        {
            get { return row.Grid.GetEffectiveBackColor(this); }
        }

        public Rectangle Bounds
        {
            get { return row.Grid.GetCellBounds(row.Index, col.Index); }
        }

        public Rectangle GetBounds()
        {
            return Bounds;
        }

        public void EnsureVisible()
        {
            row.EnsureVisible();
        }
    }

    /// <summary>The cells of one row, by column index or key.</summary>
    public class iGRowCellCollection : IEnumerable
    {
        readonly iGRow row;

        internal iGRowCellCollection(iGRow row)
        {
            this.row = row;
        }

        public int Count { get { return row.Grid.Cols.Count; } }

        public iGCell this[int colIndex] { get { return row.GetCell(row.Grid.Cols[colIndex]); } }

        public iGCell this[string colKey] { get { return row.GetCell(row.Grid.Cols[colKey]); } }

        public IEnumerator GetEnumerator()
        {
            List<iGCell> cells = new List<iGCell>();
            foreach (iGCol col in row.Grid.Cols)
                cells.Add(row.GetCell(col));
            return cells.GetEnumerator();
        }
    }

    /// <summary>The cells of one column, by row index or key.</summary>
    public class iGColCellCollection : IEnumerable
    {
        readonly iGCol col;

        internal iGColCellCollection(iGCol col)
        {
            this.col = col;
        }

        public int Count { get { return col.Grid.Rows.Count; } }

        public iGCell this[int rowIndex] { get { return col.Grid.Rows[rowIndex].GetCell(col); } }

        public iGCell this[string rowKey] { get { return col.Grid.Rows[rowKey].GetCell(col); } }

        public IEnumerator GetEnumerator()
        {
            List<iGCell> cells = new List<iGCell>();
            foreach (iGRow row in col.Grid.Rows)
                cells.Add(row.GetCell(col));
            return cells.GetEnumerator();
        }
    }

    /// <summary>All cells of the grid, by row and column.</summary>
    public class iGCellCollection : IEnumerable
    {
        readonly iGrid grid;

        internal iGCellCollection(iGrid grid)
        {
            this.grid = grid;
        }

        public iGCell this[int rowIndex, int colIndex] { get { return grid.Rows[rowIndex].Cells[colIndex]; } }

        public iGCell this[int rowIndex, string colKey] { get { return grid.Rows[rowIndex].Cells[colKey]; } }

        public iGCell this[string rowKey, string colKey] { get { return grid.Rows[rowKey].Cells[colKey]; } }

        /// <summary>The cell under the given point in client coordinates, or null.</summary>
        public iGCell FromPoint(int x, int y)
        {
            iGRow row = grid.Rows.FromY(y);
            iGCol col = grid.Cols.FromX(x);
            return row == null || col == null ? null : row.Cells[col.Index];
        }

        public IEnumerator GetEnumerator()
        {
            List<iGCell> all = new List<iGCell>();
            foreach (iGRow row in grid.Rows)
                foreach (iGCell cell in row.Cells)
                    all.Add(cell);
            return all.GetEnumerator();
        }
    }

    /// <summary>A cell of the column header.</summary>
    public class iGColHdr
    {
        internal int rowIndex;
        internal iGCol col;

        public object Value;
        public int ImageIndex = -1;
        public iGColHdrStyle Style;
        public int SpanRows = 1;
        public int SpanCols = 1;
        public iGBool SortInfoVisible = iGBool.NotSet;
        public iGContentAlignment TextAlign = iGContentAlignment.NotSet;
        public Color ForeColor = Color.Empty;

        public iGCol Col { get { return col; } }

        public int RowIndex { get { return rowIndex; } }

        public int ColIndex { get { return col.Index; } }

        public string ColKey { get { return col.Key; } }
    }

    public class iGHdrRow
    {
        public int Height;
        public bool Visible = true;
        public object Tag;
        internal int index;

        public int Index { get { return index; } }
    }

    public class iGHdrRowCollection : IEnumerable
    {
        readonly iGrid grid;
        internal readonly List<iGHdrRow> items = new List<iGHdrRow>();

        internal iGHdrRowCollection(iGrid grid)
        {
            this.grid = grid;
        }

        /// <summary>Setting it adds header rows at the bottom, or removes the last ones.</summary>
        public int Count
        {
            get { return items.Count; }
            set
            {
                while (items.Count < value)
                    items.Add(new iGHdrRow { Height = 20, index = items.Count });
                while (items.Count > value)
                    items.RemoveAt(items.Count - 1);
                grid.UpdateScrollBars();
            }
        }

        public iGHdrRow this[int index] { get { return items[index]; } }

        /// <summary>The header row under the given y in client coordinates, or null.</summary>
        public iGHdrRow FromY(int y)
        {
            if (!grid.Header.Visible) return null;
            int top = grid.HeaderTop;
            foreach (iGHdrRow row in items)
            {
                if (!row.Visible) continue;
                if (y >= top && y < top + row.Height) return row;
                top += row.Height;
            }
            return null;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>The header cells, by header row and column.</summary>
    public class iGColHdrCollection : IEnumerable
    {
        readonly iGHeader header;

        internal iGColHdrCollection(iGHeader header)
        {
            this.header = header;
        }

        public iGColHdr this[int rowIndex, int colIndex] { get { return header.GetCell(rowIndex, header.Grid.Cols[colIndex]); } }

        public iGColHdr this[int rowIndex, string colKey] { get { return header.GetCell(rowIndex, header.Grid.Cols[colKey]); } }

        /// <summary>The header cell under the given point in client coordinates, or null.</summary>
        public iGColHdr FromPoint(int x, int y)
        {
            if (!header.Visible || y < header.Grid.HeaderTop || y >= header.Grid.HeaderTop + header.Height) return null;
            iGCol col = header.Grid.Cols.FromX(x);
            return col == null ? null : header.GetCell(0, col);
        }

        public IEnumerator GetEnumerator()
        {
            for (int rowIndex = 0; rowIndex < header.Rows.Count; rowIndex++)
                foreach (iGCol col in header.Grid.Cols)
                    yield return header.GetCell(rowIndex, col);
        }
    }
}

namespace EvteRio.Windows.iGridLib
{
    /// <summary>A row: its key, cells, height, visibility and selection.</summary>
    public class iGRow
    {
        internal iGrid Grid;
        internal int index;
        internal readonly Dictionary<iGCol, iGCell> cells = new Dictionary<iGCol, iGCell>();
        int height;
        bool visible = true;
        iGCell rowTextCell;

        public string Key;
        public object Tag;
        public int Level;
        public iGRowType Type = iGRowType.Normal;
        public iGCellStyle CellStyle = new iGCellStyle();
        public bool VisibleUnderGrouping = true;
        public bool Sortable = true;
        public bool Selectable = true;

        internal iGRow(iGrid grid)
        {
            Grid = grid;
            height = grid.DefaultRow.Height;
        }

        public int Index { get { return index; } }

        public iGRowCellCollection Cells { get { return new iGRowCellCollection(this); } }

        public int Height
        {
            get { return height; }
            set
            {
                height = value;
                Grid.UpdateScrollBars();
            }
        }

        /// <summary>The height of the row's cells, which is the row height as no row text is shown.</summary>
        public int NormalCellHeight { get { return height; } }

        /// <summary>A cell below the row's cells that spans them; this grid shows no row text.</summary>
        public iGCell RowTextCell
        {
            get
            {
                if (rowTextCell == null) rowTextCell = new iGCell(this, Grid.Cols.Count > 0 ? Grid.Cols[0] : new iGCol { Grid = Grid });
                return rowTextCell;
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                Grid.UpdateScrollBars();
                Grid.OnRowVisibleChanged(this);
            }
        }

        public bool Selected
        {
            get { return Grid.IsRowSelected(this); }
            set { Grid.SelectRow(this, value); }
        }

        /// <summary>The colors of the row's cells, read from and written to the row's cell style.</summary>
        public Color ForeColor
        {
            get { return CellStyle.ForeColor; }
            set
            {
                CellStyle.ForeColor = value;
                Grid.Invalidate();
            }
        }

        public Color BackColor
        {
            get { return CellStyle.BackColor; }
            set
            {
                CellStyle.BackColor = value;
                Grid.Invalidate();
            }
        }

        public iGStringFormatFlags TextFormatFlags
        {
            get { return CellStyle.TextFormatFlags; }
            set
            {
                CellStyle.TextFormatFlags = value;
                Grid.Invalidate();
            }
        }

        public iGCustomDrawFlags CustomDrawFlags
        {
            get { return CellStyle.CustomDrawFlags; }
            set
            {
                CellStyle.CustomDrawFlags = value;
                Grid.Invalidate();
            }
        }

        /// <summary>Top of the row in the rows' area, counting the visible rows above it.</summary>
        public int Y
        {
            get
            {
                int y = 0;
                for (int i = 0; i < index; i++)
                    if (Grid.Rows[i].Visible) y += Grid.Rows[i].Height;
                return y;
            }
        }

        /// <summary>Moves the row in front of the row now at the given index (the end when it is the row count).</summary>
        public void Move(int index)
        {
            Grid.Rows.Move(this, index);
        }

        /// <summary>Scrolls the grid so that the row shows.</summary>
        public void EnsureVisible()
        {
            Grid.EnsureRowVisible(this);
        }

        internal iGCell GetCell(iGCol col)
        {
            iGCell cell;
            if (!cells.TryGetValue(col, out cell))
            {
                cell = new iGCell(this, col);
                cells[col] = cell;
            }
            return cell;
        }
    }

    public class iGRowCollection : IEnumerable<iGRow>
    {
        readonly iGrid grid;
        internal readonly List<iGRow> items = new List<iGRow>();

        internal iGRowCollection(iGrid grid)
        {
            this.grid = grid;
        }

        /// <summary>Setting it adds blank rows at the end, or removes the last rows.</summary>
        public int Count
        {
            get { return items.Count; }
            set
            {
                while (items.Count < value)
                    items.Add(new iGRow(grid));
                while (items.Count > value)
                {
                    grid.SelectRow(items[items.Count - 1], false);
                    items.RemoveAt(items.Count - 1);
                }
                Reindex();
                grid.OnRowsChanged();
            }
        }

        public iGRow this[int index] { get { return items[index]; } }

        public iGRow this[string key] { get { return items[items.FindIndex(row => row.Key == key)]; } }

        public iGRow Add()
        {
            return Insert(items.Count);
        }

        public iGRow Add(string key)
        {
            iGRow row = Insert(items.Count);
            row.Key = key;
            return row;
        }

        public void AddRange(int count)
        {
            for (int i = 0; i < count; i++)
                Insert(items.Count);
        }

        public iGRow Insert(int index)
        {
            iGRow row = new iGRow(grid);
            items.Insert(index, row);
            Reindex();
            grid.OnRowsChanged();
            return row;
        }

        public void InsertRange(int index, int count)
        {
            for (int i = 0; i < count; i++)
                items.Insert(index, new iGRow(grid));
            Reindex();
            grid.OnRowsChanged();
        }

        internal void Move(iGRow row, int index)
        {
            iGRow before = index >= 0 && index < items.Count ? items[index] : null;
            if (before == row) return;
            items.Remove(row);
            items.Insert(before == null ? items.Count : items.IndexOf(before), row);
            Reindex();
            grid.Invalidate();
        }

        public void RemoveAt(int index)
        {
            grid.SelectRow(items[index], false);
            items.RemoveAt(index);
            Reindex();
            grid.OnRowsChanged();
            grid.OnRowsRemoved(index, 1);
        }

        public void Clear()
        {
            items.Clear();
            grid.ClearSelectionLists();
            grid.OnRowsChanged();
            grid.OnRowsRemoved(-1, -1);
        }

        public bool KeyExists(string key)
        {
            return items.Exists(row => row.Key == key);
        }

        public bool Contains(iGRow row)
        {
            return items.Contains(row);
        }

        /// <summary>The row under the given y in client coordinates, or null.</summary>
        public iGRow FromY(int y)
        {
            int top = grid.CellsTop - grid.VScrollBar.Value;
            if (y < grid.CellsTop) return null;
            foreach (iGRow row in items)
            {
                if (!row.Visible) continue;
                if (y >= top && y < top + row.Height) return row;
                top += row.Height;
            }
            return null;
        }

        internal void Reindex()
        {
            for (int i = 0; i < items.Count; i++)
                items[i].index = i;
        }

        public IEnumerator<iGRow> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>The row settings new rows take.</summary>
    public class iGDefaultRow
    {
        public int Height = 18;
    }

    /// <summary>
    /// The styles of a kind of column; a style set here is shared by the columns added after.
    /// </summary>
    public class iGColPattern
    {
        public iGCellStyle CellStyle;
        public iGColHdrStyle ColHdrStyle;
    }

    /// <summary>The column header above the cells.</summary>
    public class iGHeader
    {
        internal readonly iGrid Grid;
        readonly Dictionary<iGCol, iGColHdr> cells = new Dictionary<iGCol, iGColHdr>();
        readonly iGHdrRowCollection rows;
        bool visible = true;

        public bool DrawSystem = true;
        public bool AllowPress = true;
        public Color BackColor = Color.Empty;
        public Color ForeColor = Color.Empty;
        public Color HotTrackForeColor = Color.Empty;
        public Color SolidSortIconColor = Color.Empty;
        public Font Font;
        public ControlPaint.iGControlPaintAppearance Appearance;
        public iGPenStyle SeparatingLine = new iGPenStyle { Width = 0 };
        public iGPenStyle HGridLinesStyle = new iGPenStyle { Width = 0 };
        public iGPenStyle VGridLinesStyle = new iGPenStyle { Width = 0 };

        internal iGHeader(iGrid grid)
        {
            Grid = grid;
            rows = new iGHdrRowCollection(grid);
            rows.items.Add(new iGHdrRow { Height = 20 });
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                Grid.UpdateScrollBars();
            }
        }

        public int Height
        {
            get
            {
                int height = 0;
                foreach (iGHdrRow row in rows.items)
                    if (row.Visible) height += row.Height;
                return height;
            }
            set
            {
                rows.items[0].Height = value;
                Grid.UpdateScrollBars();
            }
        }

        public iGHdrRowCollection Rows { get { return rows; } }

        public iGColHdrCollection Cells { get { return new iGColHdrCollection(this); } }

        internal iGColHdr GetCell(int rowIndex, iGCol col)
        {
            iGColHdr cell;
            if (!cells.TryGetValue(col, out cell))
            {
                cell = new iGColHdr { rowIndex = rowIndex, col = col };
                cells[col] = cell;
            }
            return cell;
        }

        internal void RemoveCol(iGCol col)
        {
            cells.Remove(col);
        }

        /// <summary>How many columns the header cell spans to the right, counting itself.</summary>
        public int GetSpanColsOnRight(int rowIndex, int colIndex)
        {
            return Math.Max(1, GetCell(rowIndex, Grid.Cols[colIndex]).SpanCols);
        }

        /// <summary>How many columns of a span lie on the left, counting this one.</summary>
        public int GetSpanColsOnLeft(int rowIndex, int colIndex)
        {
            return 1;
        }

        /// <summary>How many header rows the header cell spans downwards, counting itself.</summary>
        public int GetSpanRowsOnBottom(int rowIndex, int colIndex)
        {
            return Math.Max(1, GetCell(rowIndex, Grid.Cols[colIndex]).SpanRows);
        }
    }

    /// <summary>The row header on the left of the rows.</summary>
    public class iGRowHeader
    {
        readonly iGrid grid;
        bool visible;
        int width = 20;

        public bool DrawSystem = true;
        public Color BackColor = Color.Empty;
        public ControlPaint.iGControlPaintAppearance Appearance;
        public iGPenStyle HGridLinesStyle = new iGPenStyle { Width = 0 };
        public iGPenStyle VGridLinesStyle = new iGPenStyle { Width = 0 };

        internal iGRowHeader(iGrid grid)
        {
            this.grid = grid;
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                grid.UpdateScrollBars();
            }
        }

        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                grid.UpdateScrollBars();
            }
        }
    }

    /// <summary>The grid lines between cells.</summary>
    public class iGGridLines
    {
        public iGGridLinesMode Mode = iGGridLinesMode.Both;
        public iGGridLinesMode ExtendMode = iGGridLinesMode.None;
        public iGPenStyle Horizontal = new iGPenStyle();
        public iGPenStyle Vertical = new iGPenStyle();
        public iGPenStyle HorizontalLastRow = new iGPenStyle();
        public iGPenStyle VerticalLastCol = new iGPenStyle();
        public iGPenStyle HorizontalExtended = new iGPenStyle();
        public iGPenStyle VerticalExtended = new iGPenStyle();
        public iGPenStyle GroupRows = new iGPenStyle();
    }

    /// <summary>The frozen rows and columns and the lines that end them.</summary>
    public class iGFrozenArea
    {
        public int ColCount;
        public int RowCount;
        public iGPenStyle ColsEdge = new iGPenStyle { Width = 0 };
        public iGPenStyle RowsEdge = new iGPenStyle { Width = 0 };
    }

    public class iGTreeLines
    {
        public bool Visible;
        public Color Color = SystemColors.ControlDark;
        public DashStyle DashStyle = DashStyle.Dot;
    }

    public class iGGroupBox
    {
        public bool Visible;
        public int Height = 30;
    }

    public class iGScrollBarSettings
    {
        public ControlPaint.iGControlPaintAppearance Appearance;
        public Color BackColor = Color.Empty;
        public Color ForeColor = Color.Empty;
        public bool UseXPStyles = true;
    }

    /// <summary>One column of a sort: the column index and the direction.</summary>
    public class iGSortItem
    {
        public int ColIndex;
        public iGSortOrder SortOrder;

        public iGSortItem(int colIndex, iGSortOrder sortOrder)
        {
            ColIndex = colIndex;
            SortOrder = sortOrder;
        }
    }

    /// <summary>The columns the rows are sorted by, first column first.</summary>
    public class iGSortObject : IEnumerable
    {
        readonly iGrid grid;
        readonly List<iGSortItem> items = new List<iGSortItem>();

        internal iGSortObject(iGrid grid)
        {
            this.grid = grid;
        }

        public int Count { get { return items.Count; } }

        public iGSortItem this[int index] { get { return items[index]; } }

        public void Add(int colIndex, iGSortOrder sortOrder)
        {
            items.Add(new iGSortItem(colIndex, sortOrder));
        }

        public void Add(string colKey, iGSortOrder sortOrder)
        {
            Add(grid.Cols[colKey].Index, sortOrder);
        }

        /// <summary>Sorts by the column in the given direction, comparing its cells the given way.</summary>
        public void Add(string colKey, iGSortOrder sortOrder, iGSortType sortType)
        {
            grid.Cols[colKey].SortType = sortType;
            Add(colKey, sortOrder);
        }

        public void Add(int colIndex)
        {
            Add(colIndex, iGSortOrder.Ascending);
        }

        public void Add(string colKey)
        {
            Add(colKey, iGSortOrder.Ascending);
        }

        public void Clear()
        {
            items.Clear();
        }

        /// <summary>The position of the column in the sort, or -1.</summary>
        public int IndexOf(int colIndex)
        {
            return items.FindIndex(item => item.ColIndex == colIndex);
        }

        public int IndexOf(string colKey)
        {
            return grid.Cols.KeyExists(colKey) ? IndexOf(grid.Cols[colKey].Index) : -1;
        }

        public bool Contains(int colIndex)
        {
            return IndexOf(colIndex) >= 0;
        }

        public bool Contains(string colKey)
        {
            return IndexOf(colKey) >= 0;
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        internal void RemoveCol(int colIndex)
        {
            items.RemoveAll(item => item.ColIndex == colIndex);
            foreach (iGSortItem item in items)
                if (item.ColIndex > colIndex) item.ColIndex--;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>
    /// The layout of the grid's columns as text, to save and restore: for each column in display
    /// order its key, width and visibility, then the sort (its items that name a column: the sort
    /// object takes any index). Restoring applies it to the columns whose keys exist and leaves the
    /// others as they are.
    /// </summary>
    public class iGLayout
    {
        readonly iGrid grid;

        public iGLayoutFlags Flags = iGLayoutFlags.Default;

        internal iGLayout(iGrid grid)
        {
            this.grid = grid;
        }

        public string Text
        {
            get
            {
                List<string> cols = new List<string>();
                for (int order = 0; order < grid.Cols.Count; order++)
                {
                    iGCol col = grid.Cols.FromOrder(order);
                    cols.Add(Uri.EscapeDataString(col.Key ?? "") + "," + col.Width + "," + (col.Visible ? 1 : 0));
                }
                List<string> sort = new List<string>();
                foreach (iGSortItem item in grid.SortObject)
                    if (item.ColIndex < grid.Cols.Count)
                        sort.Add(Uri.EscapeDataString(grid.Cols[item.ColIndex].Key ?? "") + "," + (int)item.SortOrder);
                return string.Join(";", cols.ToArray()) + "|" + string.Join(";", sort.ToArray());
            }
            set
            {
                if (string.IsNullOrEmpty(value)) return;
                string[] parts = value.Split('|');
                int order = 0;
                foreach (string entry in parts[0].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] fields = entry.Split(',');
                    string key = Uri.UnescapeDataString(fields[0]);
                    if (fields.Length < 3 || !grid.Cols.KeyExists(key)) continue;
                    iGCol col = grid.Cols[key];
                    col.Order = order++;
                    col.Width = int.Parse(fields[1]);
                    col.Visible = fields[2] == "1";
                }
                if (parts.Length < 2) return;
                grid.SortObject.Clear();
                foreach (string entry in parts[1].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] fields = entry.Split(',');
                    string key = Uri.UnescapeDataString(fields[0]);
                    if (fields.Length == 2 && grid.Cols.KeyExists(key))
                        grid.SortObject.Add(grid.Cols[key].Index, (iGSortOrder)int.Parse(fields[1]));
                }
            }
        }
    }
}
